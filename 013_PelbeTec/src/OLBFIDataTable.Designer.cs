namespace PelbeTec
{
    partial class OLBFIDataTable
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_BtnAddMultiple = new System.Windows.Forms.Button();
            this.m_BtnSelectItemsToDelete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_DataGridView = new PelbeTec.DataGridViewCustomSort();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnAddMultiple
            // 
            this.m_BtnAddMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_BtnAddMultiple.AutoSize = true;
            this.m_BtnAddMultiple.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_BtnAddMultiple.Location = new System.Drawing.Point(25, 182);
            this.m_BtnAddMultiple.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnAddMultiple.Name = "m_BtnAddMultiple";
            this.m_BtnAddMultiple.Size = new System.Drawing.Size(123, 28);
            this.m_BtnAddMultiple.TabIndex = 1;
            this.m_BtnAddMultiple.TabStop = false;
            this.m_BtnAddMultiple.Text = "button1";
            this.m_BtnAddMultiple.UseVisualStyleBackColor = false;
            this.m_BtnAddMultiple.Click += new System.EventHandler(this.BtnClickedAcceptAll);
            // 
            // m_BtnSelectItemsToDelete
            // 
            this.m_BtnSelectItemsToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnSelectItemsToDelete.AutoSize = true;
            this.m_BtnSelectItemsToDelete.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_BtnSelectItemsToDelete.Location = new System.Drawing.Point(159, 182);
            this.m_BtnSelectItemsToDelete.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnSelectItemsToDelete.Name = "m_BtnSelectItemsToDelete";
            this.m_BtnSelectItemsToDelete.Size = new System.Drawing.Size(123, 28);
            this.m_BtnSelectItemsToDelete.TabIndex = 2;
            this.m_BtnSelectItemsToDelete.TabStop = false;
            this.m_BtnSelectItemsToDelete.Text = "button2";
            this.m_BtnSelectItemsToDelete.UseVisualStyleBackColor = false;
            this.m_BtnSelectItemsToDelete.Click += new System.EventHandler(this.BtnClickedDelete);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_DataGridView);
            this.panel1.Location = new System.Drawing.Point(4, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 143);
            this.panel1.TabIndex = 3;
            // 
            // m_DataGridView
            // 
            this.m_DataGridView.AllowUserToAddRows = false;
            this.m_DataGridView.AllowUserToDeleteRows = false;
            this.m_DataGridView.AllowUserToResizeRows = false;
            this.m_DataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.m_DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_DataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.m_DataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(120)))), ((int)(((byte)(141)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(240)))), ((int)(((byte)(188)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_DataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DataGridView.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_DataGridView.Location = new System.Drawing.Point(0, 0);
            this.m_DataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.m_DataGridView.MultiSelect = false;
            this.m_DataGridView.Name = "m_DataGridView";
            this.m_DataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_DataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_DataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(240)))), ((int)(((byte)(188)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.m_DataGridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.m_DataGridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataGridView.RowTemplate.Height = 24;
            this.m_DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_DataGridView.Size = new System.Drawing.Size(341, 143);
            this.m_DataGridView.StandardTab = true;
            this.m_DataGridView.TabIndex = 0;
            this.m_DataGridView.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            this.m_DataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.m_DataGridView.Paint += new System.Windows.Forms.PaintEventHandler(this.m_DataGridView_Paint);
            this.m_DataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            this.m_DataGridView.DataSourceChanged += new System.EventHandler(this.dataGridView1_DataSourceChanged);
            this.m_DataGridView.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // OLBFIDataTable
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_BtnSelectItemsToDelete);
            this.Controls.Add(this.m_BtnAddMultiple);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(350, 230);
            this.Name = "OLBFIDataTable";
            this.Size = new System.Drawing.Size(350, 230);
            this.Resize += new System.EventHandler(this.OLBFIDataTable_Resize);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DataGridViewCustomSort m_DataGridView;
        public System.Windows.Forms.Button m_BtnAddMultiple;
        public System.Windows.Forms.Button m_BtnSelectItemsToDelete;
        private System.Windows.Forms.Panel panel1;


    }
}
