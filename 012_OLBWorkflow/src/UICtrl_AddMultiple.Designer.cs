namespace OLB_Workflow
{
    partial class UICtrl_AddMultiple
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LabelTitle;
        private System.Windows.Forms.SplitContainer m_MainSplitContainer;
        private System.Windows.Forms.CheckBox m_CtrlCheckBoxMatched;
        private System.Windows.Forms.CheckBox m_CtrlCheckBoxRenamed;
        private System.Windows.Forms.CheckBox m_CtrlCheckBoxUnmatched;
        private PelbeTec.DataGridViewQBEntry m_DataGridViewQBEntryMatched;
        private PelbeTec.DataGridViewQBEntry m_DataGridViewQBEntryUnmatched;
        private System.Windows.Forms.Button m_BtnAddSelected;
        private System.Windows.Forms.Button m_BtnCancel;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_LabelTitle = new System.Windows.Forms.Label();
            this.m_MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.m_CtrlCheckBoxMatched = new System.Windows.Forms.CheckBox();
            this.m_CtrlCheckBoxRenamed = new System.Windows.Forms.CheckBox();
            this.m_CtrlCheckBoxUnmatched = new System.Windows.Forms.CheckBox();
            this.m_DataGridViewQBEntryMatched = new PelbeTec.DataGridViewQBEntry();
            this.m_DataGridViewQBEntryUnmatched = new PelbeTec.DataGridViewQBEntry();
            this.m_BtnAddSelected = new System.Windows.Forms.Button();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_MainSplitContainer.Panel1.SuspendLayout();
            this.m_MainSplitContainer.Panel2.SuspendLayout();
            this.m_MainSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelTitle
            // 
            this.m_LabelTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(149)))));
            this.m_LabelTitle.Location = new System.Drawing.Point(8, 6);
            this.m_LabelTitle.Name = "m_LabelTitle";
            this.m_LabelTitle.Size = new System.Drawing.Size(500, 26);
            this.m_LabelTitle.Text = "Add Multiple Transactions to FenriVex";
            // 
            // m_MainSplitContainer
            // 
            this.m_MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_MainSplitContainer.Location = new System.Drawing.Point(8, 36);
            this.m_MainSplitContainer.Name = "m_MainSplitContainer";
            this.m_MainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_MainSplitContainer.Panel1.Controls.Add(this.m_DataGridViewQBEntryMatched);
            this.m_MainSplitContainer.Panel1.Controls.Add(this.m_CtrlCheckBoxMatched);
            this.m_MainSplitContainer.Panel2.Controls.Add(this.m_DataGridViewQBEntryUnmatched);
            this.m_MainSplitContainer.Panel2.Controls.Add(this.m_CtrlCheckBoxUnmatched);
            this.m_MainSplitContainer.Panel2.Controls.Add(this.m_CtrlCheckBoxRenamed);
            this.m_MainSplitContainer.Size = new System.Drawing.Size(764, 490);
            this.m_MainSplitContainer.SplitterDistance = 215;
            this.m_MainSplitContainer.TabIndex = 0;
            // 
            // m_CtrlCheckBoxMatched
            // 
            this.m_CtrlCheckBoxMatched.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlCheckBoxMatched.Name = "m_CtrlCheckBoxMatched";
            this.m_CtrlCheckBoxMatched.Size = new System.Drawing.Size(300, 22);
            this.m_CtrlCheckBoxMatched.TabIndex = 0;
            this.m_CtrlCheckBoxMatched.Text = "Select all &matched transactions";
            this.m_CtrlCheckBoxMatched.CheckedChanged += new System.EventHandler(this.m_CtrlCheckBoxMatched_CheckedChanged);
            this.m_CtrlCheckBoxMatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_CtrlCheckBoxMatched_KeyDown);
            // 
            // m_DataGridViewQBEntryMatched
            // 
            this.m_DataGridViewQBEntryMatched.AllowUserToAddRows = false;
            this.m_DataGridViewQBEntryMatched.AllowUserToDeleteRows = false;
            this.m_DataGridViewQBEntryMatched.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DataGridViewQBEntryMatched.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_DataGridViewQBEntryMatched.BackgroundColor = System.Drawing.Color.White;
            this.m_DataGridViewQBEntryMatched.Location = new System.Drawing.Point(0, 24);
            this.m_DataGridViewQBEntryMatched.Name = "m_DataGridViewQBEntryMatched";
            this.m_DataGridViewQBEntryMatched.RowHeadersVisible = false;
            this.m_DataGridViewQBEntryMatched.Size = new System.Drawing.Size(764, 190);
            this.m_DataGridViewQBEntryMatched.TabIndex = 1;
            this.m_DataGridViewQBEntryMatched.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewQBEntryMatched_CellClick);
            this.m_DataGridViewQBEntryMatched.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewQBEntryMatched_CellValueChanged);
            this.m_DataGridViewQBEntryMatched.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_CurrentCellDirtyStateChanged);
            this.m_DataGridViewQBEntryMatched.Sorted += new System.EventHandler(this.DataGridViewQBEntryMatched_Sorted);
            this.m_DataGridViewQBEntryMatched.Leave += new System.EventHandler(this.DataGridViewQBEntryMatched_Leave);
            this.m_DataGridViewQBEntryMatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_DataGridViewQBEntryMatched_KeyDown);
            // 
            // m_CtrlCheckBoxRenamed
            // 
            this.m_CtrlCheckBoxRenamed.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlCheckBoxRenamed.Name = "m_CtrlCheckBoxRenamed";
            this.m_CtrlCheckBoxRenamed.Size = new System.Drawing.Size(300, 22);
            this.m_CtrlCheckBoxRenamed.TabIndex = 2;
            this.m_CtrlCheckBoxRenamed.Text = "Select all &renamed transactions";
            this.m_CtrlCheckBoxRenamed.CheckedChanged += new System.EventHandler(this.m_CtrlCheckBoxRenamed_CheckedChanged);
            this.m_CtrlCheckBoxRenamed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_CtrlCheckBoxRenamed_KeyDown);
            // 
            // m_CtrlCheckBoxUnmatched
            // 
            this.m_CtrlCheckBoxUnmatched.Location = new System.Drawing.Point(310, 0);
            this.m_CtrlCheckBoxUnmatched.Name = "m_CtrlCheckBoxUnmatched";
            this.m_CtrlCheckBoxUnmatched.Size = new System.Drawing.Size(300, 22);
            this.m_CtrlCheckBoxUnmatched.TabIndex = 3;
            this.m_CtrlCheckBoxUnmatched.Text = "Select all &unmatched transactions";
            this.m_CtrlCheckBoxUnmatched.CheckedChanged += new System.EventHandler(this.m_CtrlCheckBoxUnmatched_CheckedChanged);
            this.m_CtrlCheckBoxUnmatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_CtrlCheckBoxUnmatched_KeyDown);
            // 
            // m_DataGridViewQBEntryUnmatched
            // 
            this.m_DataGridViewQBEntryUnmatched.AllowUserToAddRows = false;
            this.m_DataGridViewQBEntryUnmatched.AllowUserToDeleteRows = false;
            this.m_DataGridViewQBEntryUnmatched.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DataGridViewQBEntryUnmatched.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_DataGridViewQBEntryUnmatched.BackgroundColor = System.Drawing.Color.White;
            this.m_DataGridViewQBEntryUnmatched.Location = new System.Drawing.Point(0, 24);
            this.m_DataGridViewQBEntryUnmatched.Name = "m_DataGridViewQBEntryUnmatched";
            this.m_DataGridViewQBEntryUnmatched.RowHeadersVisible = false;
            this.m_DataGridViewQBEntryUnmatched.Size = new System.Drawing.Size(764, 246);
            this.m_DataGridViewQBEntryUnmatched.TabIndex = 4;
            this.m_DataGridViewQBEntryUnmatched.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_DataGridViewQBEntryUnmatched_CellEnter);
            this.m_DataGridViewQBEntryUnmatched.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewQBEntryUnmatched_CellValueChanged);
            this.m_DataGridViewQBEntryUnmatched.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_CurrentCellDirtyStateChanged);
            this.m_DataGridViewQBEntryUnmatched.Sorted += new System.EventHandler(this.DataGridViewQBEntryUnmatched_Sorted);
            this.m_DataGridViewQBEntryUnmatched.Leave += new System.EventHandler(this.DataGridViewQBEntryUnmatched_Leave);
            this.m_DataGridViewQBEntryUnmatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_DataGridViewQBEntryUnmatched_KeyDown);
            // 
            // m_BtnAddSelected
            // 
            this.m_BtnAddSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnAddSelected.Location = new System.Drawing.Point(520, 534);
            this.m_BtnAddSelected.Name = "m_BtnAddSelected";
            this.m_BtnAddSelected.Size = new System.Drawing.Size(140, 28);
            this.m_BtnAddSelected.TabIndex = 5;
            this.m_BtnAddSelected.Text = "&Add Selected";
            this.m_BtnAddSelected.Click += new System.EventHandler(this.BtnAddSelected_Click);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnCancel.Location = new System.Drawing.Point(668, 534);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(104, 28);
            this.m_BtnCancel.TabIndex = 6;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // UICtrl_AddMultiple
            // 
            this.Controls.Add(this.m_LabelTitle);
            this.Controls.Add(this.m_MainSplitContainer);
            this.Controls.Add(this.m_BtnAddSelected);
            this.Controls.Add(this.m_BtnCancel);
            this.Name = "UICtrl_AddMultiple";
            this.Size = new System.Drawing.Size(780, 570);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UICtrl_AddMultiple_HelpRequested);
            this.HandleDestroyed += new System.EventHandler(this.OnClosing);
            this.m_MainSplitContainer.Panel1.ResumeLayout(false);
            this.m_MainSplitContainer.Panel2.ResumeLayout(false);
            this.m_MainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
