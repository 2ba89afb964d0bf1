namespace OLB_Workflow
{
    partial class UICtrl_OLBWorkflow
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DoubleBufferSplitContainer m_MainSplitContainer;
        public System.Windows.Forms.LinkLabel m_LinkShowMatched;
        public System.Windows.Forms.Button m_BtnFinishLater;
        public System.Windows.Forms.Button m_BtnNotAMatch;
        public System.Windows.Forms.Button m_BtnAcceptAddToQB;
        public System.Windows.Forms.Label m_LabelMatched;
        public System.Windows.Forms.Label m_LabelNumberUnMatched;
        public System.Windows.Forms.Label m_LabelNumberMatched;
        public System.Windows.Forms.Label m_LabelUnmatchedItems;
        public System.Windows.Forms.ToolTip m_ToolTipUICtrl;
        public System.Windows.Forms.Label m_LabelRightSideTitle;
        public System.Windows.Forms.Label m_LabelNumberRenamed;
        public System.Windows.Forms.Label m_LabelRenamed;
        public System.Windows.Forms.LinkLabel m_LinkShowRenamed;
        public System.Windows.Forms.Label m_LabelLeftSideTitle;
        public PelbeTec.ZeroDataSate m_ctrlRHS_NoItemsOnLHS;
        public PelbeTec.ManualMatch m_ctrlManualMatch;
        public PelbeTec.Transfer m_ctrlTransfer;
        public PelbeTec.SimpleTransaction m_ctrlSimpleTransaction;
        public PelbeTec.MoneyInDeposit m_ctrlDeposit;
        private PelbeTec.OLBFIDataTable m_ctrlDownloadedTransactions;
        public System.Windows.Forms.LinkLabel m_LinkShowOptions;
        public PelbeTec.TransactionOptions m_ctrlTransactionOptions;
        private PelbeTec.VerticalPalette m_ctrlGeneralLinks;
        public System.Windows.Forms.Label m_LabelQBAcctName;
        public System.Windows.Forms.Label m_LabelTotalDownloadedTranscationsCount;
        public System.Windows.Forms.Label m_LabelTotalDownloadedTransactions;
        public PelbeTec.WelcomePane m_ctrlWelcomePane;
        private System.Windows.Forms.PictureBox m_PictureBoxFILogo;
        private DoubleBufferPanel m_PanelMain;
        public PelbeTec.MatchedTransaction m_ctrlMatchedTransaction;
        public PelbeTec.BillPaymentTable m_ctrlBillPaymentTable;
        public System.Windows.Forms.PictureBox m_ctrlOptionsArrow;
        public DoubleBufferPanel panel1;
        public DoubleBufferPanel panel2;
        public PelbeTec.CCPaymentTransaction m_ctrlCCPaymentTransaction;
        private System.Windows.Forms.ToolTip m_ToolTipRenamedTxnLink;
        private System.Windows.Forms.ToolTip m_ToolTipMatchedTxnLink;
        private System.Windows.Forms.LinkLabel ChangeOLBMode;


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UICtrl_OLBWorkflow));
            this.m_PanelMain = new OLB_Workflow.DoubleBufferPanel();
            this.ChangeOLBMode = new System.Windows.Forms.LinkLabel();
            this.m_LinkShowMatched = new System.Windows.Forms.LinkLabel();
            this.m_LabelLeftSideTitle = new System.Windows.Forms.Label();
            this.m_LabelRightSideTitle = new System.Windows.Forms.Label();
            this.m_BtnFinishLater = new System.Windows.Forms.Button();
            this.m_BtnNotAMatch = new System.Windows.Forms.Button();
            this.m_BtnAcceptAddToQB = new System.Windows.Forms.Button();
            this.m_LabelMatched = new System.Windows.Forms.Label();
            this.m_LabelNumberUnMatched = new System.Windows.Forms.Label();
            this.m_LabelNumberMatched = new System.Windows.Forms.Label();
            this.m_LabelUnmatchedItems = new System.Windows.Forms.Label();
            this.m_LabelNumberRenamed = new System.Windows.Forms.Label();
            this.m_LabelRenamed = new System.Windows.Forms.Label();
            this.m_LinkShowRenamed = new System.Windows.Forms.LinkLabel();
            this.m_ToolTipUICtrl = new System.Windows.Forms.ToolTip(this.components);
            this.m_MainSplitContainer = new OLB_Workflow.DoubleBufferSplitContainer();
            this.panel2 = new OLB_Workflow.DoubleBufferPanel();
            this.m_ctrlCCPaymentTransaction = new PelbeTec.CCPaymentTransaction();
            this.m_ctrlSimpleTransaction = new PelbeTec.SimpleTransaction();
            this.m_ctrlMatchedTransaction = new PelbeTec.MatchedTransaction();
            this.m_ctrlTransfer = new PelbeTec.Transfer();
            this.m_ctrlRHS_NoItemsOnLHS = new PelbeTec.ZeroDataSate();
            this.m_ctrlWelcomePane = new PelbeTec.WelcomePane();
            this.m_ctrlManualMatch = new PelbeTec.ManualMatch();
            this.m_ctrlBillPaymentTable = new PelbeTec.BillPaymentTable();
            this.m_ctrlDeposit = new PelbeTec.MoneyInDeposit();
            this.panel1 = new OLB_Workflow.DoubleBufferPanel();
            this.m_ctrlGeneralLinks = new PelbeTec.VerticalPalette();
            this.m_LinkShowOptions = new System.Windows.Forms.LinkLabel();
            this.m_ctrlTransactionOptions = new PelbeTec.TransactionOptions();
            this.m_ctrlDownloadedTransactions = new PelbeTec.OLBFIDataTable();
            this.m_ctrlOptionsArrow = new System.Windows.Forms.PictureBox();
            this.m_LabelQBAcctName = new System.Windows.Forms.Label();
            this.m_PictureBoxFILogo = new System.Windows.Forms.PictureBox();
            this.m_LabelTotalDownloadedTranscationsCount = new System.Windows.Forms.Label();
            this.m_LabelTotalDownloadedTransactions = new System.Windows.Forms.Label();
            this.m_ToolTipRenamedTxnLink = new System.Windows.Forms.ToolTip(this.components);
            this.m_ToolTipMatchedTxnLink = new System.Windows.Forms.ToolTip(this.components);
            this.m_PanelMain.SuspendLayout();
            this.m_MainSplitContainer.Panel1.SuspendLayout();
            this.m_MainSplitContainer.Panel2.SuspendLayout();
            this.m_MainSplitContainer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlOptionsArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxFILogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PanelMain
            // 
            this.m_PanelMain.BackColor = System.Drawing.Color.Transparent;
            this.m_PanelMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_PanelMain.BackgroundImage")));
            this.m_PanelMain.Controls.Add(this.ChangeOLBMode);
            this.m_PanelMain.Controls.Add(this.m_LinkShowMatched);
            this.m_PanelMain.Controls.Add(this.m_LabelLeftSideTitle);
            this.m_PanelMain.Controls.Add(this.m_LabelRightSideTitle);
            this.m_PanelMain.Controls.Add(this.m_BtnFinishLater);
            this.m_PanelMain.Controls.Add(this.m_BtnNotAMatch);
            this.m_PanelMain.Controls.Add(this.m_BtnAcceptAddToQB);
            this.m_PanelMain.Controls.Add(this.m_LabelMatched);
            this.m_PanelMain.Controls.Add(this.m_LabelNumberUnMatched);
            this.m_PanelMain.Controls.Add(this.m_LabelNumberMatched);
            this.m_PanelMain.Controls.Add(this.m_LabelUnmatchedItems);
            this.m_PanelMain.Controls.Add(this.m_LabelNumberRenamed);
            this.m_PanelMain.Controls.Add(this.m_LabelRenamed);
            this.m_PanelMain.Controls.Add(this.m_LinkShowRenamed);
            this.m_PanelMain.Controls.Add(this.m_MainSplitContainer);
            this.m_PanelMain.Controls.Add(this.m_LabelQBAcctName);
            this.m_PanelMain.Controls.Add(this.m_PictureBoxFILogo);
            this.m_PanelMain.Controls.Add(this.m_LabelTotalDownloadedTranscationsCount);
            this.m_PanelMain.Controls.Add(this.m_LabelTotalDownloadedTransactions);
            this.m_PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_PanelMain.Name = "m_PanelMain";
            this.m_PanelMain.Size = new System.Drawing.Size(801, 631);
            this.m_PanelMain.TabIndex = 0;
            // 
            // ChangeOLBMode
            // 
            this.ChangeOLBMode.AutoSize = true;
            this.ChangeOLBMode.BackColor = System.Drawing.Color.Transparent;
            this.ChangeOLBMode.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(120)))), ((int)(((byte)(93)))));
            this.ChangeOLBMode.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(120)))), ((int)(((byte)(93)))));
            this.ChangeOLBMode.LinkVisited = true;
            this.ChangeOLBMode.Location = new System.Drawing.Point(128, 585);
            this.ChangeOLBMode.Name = "ChangeOLBMode";
            this.ChangeOLBMode.Size = new System.Drawing.Size(86, 13);
            this.ChangeOLBMode.TabIndex = 28;
            this.ChangeOLBMode.TabStop = true;
            this.ChangeOLBMode.Text = "Change OLB Mode";
            this.ChangeOLBMode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeOLBMode_LinkClicked);
            // 
            // m_LinkShowMatched
            // 
            this.m_LinkShowMatched.ActiveLinkColor = System.Drawing.Color.Black;
            this.m_LinkShowMatched.Location = new System.Drawing.Point(540, 580);
            this.m_LinkShowMatched.Name = "m_LinkShowMatched";
            this.m_LinkShowMatched.Size = new System.Drawing.Size(104, 16);
            this.m_LinkShowMatched.TabIndex = 23;
            this.m_LinkShowMatched.TabStop = true;
            this.m_LinkShowMatched.Text = "Show Matched";
            this.m_LinkShowMatched.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.m_LinkShowMatched.Visible = false;
            this.m_LinkShowMatched.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkShowMatched_LinkClicked);
            // 
            // m_LabelLeftSideTitle
            // 
            this.m_LabelLeftSideTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelLeftSideTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelLeftSideTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(126)))), ((int)(((byte)(96)))));
            this.m_LabelLeftSideTitle.Location = new System.Drawing.Point(8, 84);
            this.m_LabelLeftSideTitle.Name = "m_LabelLeftSideTitle";
            this.m_LabelLeftSideTitle.Size = new System.Drawing.Size(352, 23);
            this.m_LabelLeftSideTitle.TabIndex = 16;
            this.m_LabelLeftSideTitle.Text = "Downloaded Transactions";
            this.m_LabelLeftSideTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_LabelRightSideTitle
            // 
            this.m_LabelRightSideTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelRightSideTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelRightSideTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(126)))), ((int)(((byte)(96)))));
            this.m_LabelRightSideTitle.Location = new System.Drawing.Point(8, 0);
            this.m_LabelRightSideTitle.Name = "m_LabelRightSideTitle";
            this.m_LabelRightSideTitle.Size = new System.Drawing.Size(480, 23);
            this.m_LabelRightSideTitle.TabIndex = 17;
            this.m_LabelRightSideTitle.Text = "Add Transaction to FenriVex";
            this.m_LabelRightSideTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_BtnFinishLater
            // 
            this.m_BtnFinishLater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(181)))), ((int)(((byte)(171)))));
            this.m_BtnFinishLater.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnFinishLater.BackgroundImage")));
            this.m_BtnFinishLater.FlatAppearance.BorderSize = 0;
            this.m_BtnFinishLater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnFinishLater.Location = new System.Drawing.Point(8, 580);
            this.m_BtnFinishLater.Name = "m_BtnFinishLater";
            this.m_BtnFinishLater.Size = new System.Drawing.Size(112, 23);
            this.m_BtnFinishLater.TabIndex = 20;
            this.m_BtnFinishLater.Text = "Ignore";
            this.m_BtnFinishLater.Click += new System.EventHandler(this.m_BtnFinishLater_Click);
            // 
            // m_BtnNotAMatch
            // 
            this.m_BtnNotAMatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(181)))), ((int)(((byte)(171)))));
            this.m_BtnNotAMatch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnNotAMatch.BackgroundImage")));
            this.m_BtnNotAMatch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnNotAMatch.FlatAppearance.BorderSize = 0;
            this.m_BtnNotAMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnNotAMatch.Location = new System.Drawing.Point(362, 580);
            this.m_BtnNotAMatch.Name = "m_BtnNotAMatch";
            this.m_BtnNotAMatch.Size = new System.Drawing.Size(136, 23);
            this.m_BtnNotAMatch.TabIndex = 22;
            this.m_BtnNotAMatch.Text = "Not a Match";
            this.m_BtnNotAMatch.Click += new System.EventHandler(this.m_BtnNotAMatch_Click);
            // 
            // m_BtnAcceptAddToQB
            // 
            this.m_BtnAcceptAddToQB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(126)))), ((int)(((byte)(96)))));
            this.m_BtnAcceptAddToQB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnAcceptAddToQB.BackgroundImage")));
            this.m_BtnAcceptAddToQB.FlatAppearance.BorderSize = 0;
            this.m_BtnAcceptAddToQB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnAcceptAddToQB.ForeColor = System.Drawing.Color.White;
            this.m_BtnAcceptAddToQB.Location = new System.Drawing.Point(506, 580);
            this.m_BtnAcceptAddToQB.Name = "m_BtnAcceptAddToQB";
            this.m_BtnAcceptAddToQB.Size = new System.Drawing.Size(181, 23);
            this.m_BtnAcceptAddToQB.TabIndex = 21;
            this.m_BtnAcceptAddToQB.Text = "Accept and Add to Fenrivex";
            this.m_BtnAcceptAddToQB.Click += new System.EventHandler(this.m_BtnAcceptAddToQB_Click);
            // 
            // m_LabelMatched
            // 
            this.m_LabelMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelMatched.Location = new System.Drawing.Point(104, 84);
            this.m_LabelMatched.Name = "m_LabelMatched";
            this.m_LabelMatched.Size = new System.Drawing.Size(56, 16);
            this.m_LabelMatched.TabIndex = 33;
            this.m_LabelMatched.Text = "Matched";
            this.m_LabelMatched.Visible = false;
            // 
            // m_LabelNumberUnMatched
            // 
            this.m_LabelNumberUnMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberUnMatched.Location = new System.Drawing.Point(304, 84);
            this.m_LabelNumberUnMatched.Name = "m_LabelNumberUnMatched";
            this.m_LabelNumberUnMatched.Size = new System.Drawing.Size(56, 16);
            this.m_LabelNumberUnMatched.TabIndex = 32;
            this.m_LabelNumberUnMatched.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_LabelNumberUnMatched.Visible = false;
            // 
            // m_LabelNumberMatched
            // 
            this.m_LabelNumberMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberMatched.Location = new System.Drawing.Point(56, 84);
            this.m_LabelNumberMatched.Name = "m_LabelNumberMatched";
            this.m_LabelNumberMatched.Size = new System.Drawing.Size(48, 16);
            this.m_LabelNumberMatched.TabIndex = 31;
            this.m_LabelNumberMatched.Text = "0";
            this.m_LabelNumberMatched.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_LabelNumberMatched.Visible = false;
            // 
            // m_LabelUnmatchedItems
            // 
            this.m_LabelUnmatchedItems.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelUnmatchedItems.Location = new System.Drawing.Point(160, 84);
            this.m_LabelUnmatchedItems.Name = "m_LabelUnmatchedItems";
            this.m_LabelUnmatchedItems.Size = new System.Drawing.Size(104, 16);
            this.m_LabelUnmatchedItems.TabIndex = 30;
            this.m_LabelUnmatchedItems.Text = "Unmatched items";
            this.m_LabelUnmatchedItems.Visible = false;
            // 
            // m_LabelNumberRenamed
            // 
            this.m_LabelNumberRenamed.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberRenamed.Location = new System.Drawing.Point(56, 84);
            this.m_LabelNumberRenamed.Name = "m_LabelNumberRenamed";
            this.m_LabelNumberRenamed.Size = new System.Drawing.Size(48, 16);
            this.m_LabelNumberRenamed.TabIndex = 34;
            this.m_LabelNumberRenamed.Text = "0";
            this.m_LabelNumberRenamed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_LabelNumberRenamed.Visible = false;
            // 
            // m_LabelRenamed
            // 
            this.m_LabelRenamed.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelRenamed.Location = new System.Drawing.Point(104, 84);
            this.m_LabelRenamed.Name = "m_LabelRenamed";
            this.m_LabelRenamed.Size = new System.Drawing.Size(64, 16);
            this.m_LabelRenamed.TabIndex = 35;
            this.m_LabelRenamed.Text = "Renamed";
            this.m_LabelRenamed.Visible = false;
            // 
            // m_LinkShowRenamed
            // 
            this.m_LinkShowRenamed.ActiveLinkColor = System.Drawing.Color.Black;
            this.m_LinkShowRenamed.Location = new System.Drawing.Point(536, 580);
            this.m_LinkShowRenamed.Name = "m_LinkShowRenamed";
            this.m_LinkShowRenamed.Size = new System.Drawing.Size(120, 16);
            this.m_LinkShowRenamed.TabIndex = 36;
            this.m_LinkShowRenamed.TabStop = true;
            this.m_LinkShowRenamed.Text = "Show Renamed";
            this.m_LinkShowRenamed.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.m_LinkShowRenamed.Visible = false;
            this.m_LinkShowRenamed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkShowRenamed_LinkClicked);
            // 
            // m_MainSplitContainer
            // 
            this.m_MainSplitContainer.BackColor = System.Drawing.Color.Transparent;
            this.m_MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_MainSplitContainer.Location = new System.Drawing.Point(8, 86);
            this.m_MainSplitContainer.Name = "m_MainSplitContainer";
            // 
            // m_MainSplitContainer.Panel1
            // 
            this.m_MainSplitContainer.Panel1.Controls.Add(this.panel2);
            // 
            // m_MainSplitContainer.Panel2
            // 
            this.m_MainSplitContainer.Panel2.Controls.Add(this.panel1);
            this.m_MainSplitContainer.Panel2.Controls.Add(this.m_ctrlDownloadedTransactions);
            this.m_MainSplitContainer.Panel2.Controls.Add(this.m_ctrlOptionsArrow);
            this.m_MainSplitContainer.Size = new System.Drawing.Size(784, 488);
            this.m_MainSplitContainer.SplitterDistance = 426;
            this.m_MainSplitContainer.SplitterWidth = 1;
            this.m_MainSplitContainer.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_ctrlCCPaymentTransaction);
            this.panel2.Controls.Add(this.m_ctrlSimpleTransaction);
            this.panel2.Controls.Add(this.m_ctrlMatchedTransaction);
            this.panel2.Controls.Add(this.m_ctrlTransfer);
            this.panel2.Controls.Add(this.m_ctrlRHS_NoItemsOnLHS);
            this.panel2.Controls.Add(this.m_ctrlWelcomePane);
            this.panel2.Controls.Add(this.m_ctrlManualMatch);
            this.panel2.Controls.Add(this.m_ctrlBillPaymentTable);
            this.panel2.Controls.Add(this.m_ctrlDeposit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(426, 486);
            this.panel2.TabIndex = 27;
            // 
            // m_ctrlCCPaymentTransaction
            // 
            this.m_ctrlCCPaymentTransaction.BackColor = System.Drawing.Color.White;
            this.m_ctrlCCPaymentTransaction.Caption = "";
            this.m_ctrlCCPaymentTransaction.Location = new System.Drawing.Point(262, 264);
            this.m_ctrlCCPaymentTransaction.Name = "m_ctrlCCPaymentTransaction";
            this.m_ctrlCCPaymentTransaction.Size = new System.Drawing.Size(100, 88);
            this.m_ctrlCCPaymentTransaction.TabIndex = 27;
            this.m_ctrlCCPaymentTransaction.Visible = false;
            // 
            // m_ctrlSimpleTransaction
            // 
            this.m_ctrlSimpleTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlSimpleTransaction.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlSimpleTransaction.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlSimpleTransaction.BackgroundImage")));
            this.m_ctrlSimpleTransaction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ctrlSimpleTransaction.Caption = "";
            this.m_ctrlSimpleTransaction.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSimpleTransaction.m_bQuestionExists = false;
            this.m_ctrlSimpleTransaction.m_bRegisterStatus = false;
            this.m_ctrlSimpleTransaction.m_bSimplePayeeRestoredFromCCPayment = false;
            this.m_ctrlSimpleTransaction.Name = "m_ctrlSimpleTransaction";
            this.m_ctrlSimpleTransaction.Size = new System.Drawing.Size(426, 486);
            this.m_ctrlSimpleTransaction.TabIndex = 24;
            // 
            // m_ctrlMatchedTransaction
            // 
            this.m_ctrlMatchedTransaction.BackColor = System.Drawing.Color.White;
            this.m_ctrlMatchedTransaction.Caption = "";
            this.m_ctrlMatchedTransaction.Location = new System.Drawing.Point(136, 258);
            this.m_ctrlMatchedTransaction.Name = "m_ctrlMatchedTransaction";
            this.m_ctrlMatchedTransaction.Size = new System.Drawing.Size(408, 180);
            this.m_ctrlMatchedTransaction.TabIndex = 25;
            this.m_ctrlMatchedTransaction.Visible = false;
            // 
            // m_ctrlTransfer
            // 
            this.m_ctrlTransfer.BackColor = System.Drawing.Color.White;
            this.m_ctrlTransfer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ctrlTransfer.Caption = "";
            this.m_ctrlTransfer.Location = new System.Drawing.Point(192, 290);
            this.m_ctrlTransfer.Name = "m_ctrlTransfer";
            this.m_ctrlTransfer.Size = new System.Drawing.Size(100, 88);
            this.m_ctrlTransfer.TabIndex = 26;
            this.m_ctrlTransfer.Visible = false;
            // 
            // m_ctrlRHS_NoItemsOnLHS
            // 
            this.m_ctrlRHS_NoItemsOnLHS.BackColor = System.Drawing.Color.White;
            this.m_ctrlRHS_NoItemsOnLHS.Caption = "";
            this.m_ctrlRHS_NoItemsOnLHS.Location = new System.Drawing.Point(48, 72);
            this.m_ctrlRHS_NoItemsOnLHS.Name = "m_ctrlRHS_NoItemsOnLHS";
            this.m_ctrlRHS_NoItemsOnLHS.Size = new System.Drawing.Size(376, 304);
            this.m_ctrlRHS_NoItemsOnLHS.TabIndex = 21;
            // 
            // m_ctrlWelcomePane
            // 
            this.m_ctrlWelcomePane.BackColor = System.Drawing.Color.White;
            this.m_ctrlWelcomePane.Caption = "Welcome_Pane_ctrl";
            this.m_ctrlWelcomePane.Location = new System.Drawing.Point(218, 28);
            this.m_ctrlWelcomePane.Name = "m_ctrlWelcomePane";
            this.m_ctrlWelcomePane.Size = new System.Drawing.Size(192, 144);
            this.m_ctrlWelcomePane.TabIndex = 24;
            this.m_ctrlWelcomePane.Visible = false;
            // 
            // m_ctrlManualMatch
            // 
            this.m_ctrlManualMatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlManualMatch.BackColor = System.Drawing.Color.White;
            this.m_ctrlManualMatch.Caption = "";
            this.m_ctrlManualMatch.Location = new System.Drawing.Point(8, 12);
            this.m_ctrlManualMatch.Name = "m_ctrlManualMatch";
            this.m_ctrlManualMatch.Size = new System.Drawing.Size(412, 180);
            this.m_ctrlManualMatch.TabIndex = 20;
            this.m_ctrlManualMatch.Visible = false;
            // 
            // m_ctrlBillPaymentTable
            // 
            this.m_ctrlBillPaymentTable.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlBillPaymentTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ctrlBillPaymentTable.BorderStyle = PelbeTec.OLBCCPBorderStyles.SIMPLE;
            this.m_ctrlBillPaymentTable.Caption = "";
            this.m_ctrlBillPaymentTable.Location = new System.Drawing.Point(9, 164);
            this.m_ctrlBillPaymentTable.Name = "m_ctrlBillPaymentTable";
            this.m_ctrlBillPaymentTable.Size = new System.Drawing.Size(411, 289);
            this.m_ctrlBillPaymentTable.TabIndex = 25;
            this.m_ctrlBillPaymentTable.Visible = false;
            // 
            // m_ctrlDeposit
            // 
            this.m_ctrlDeposit.BackColor = System.Drawing.Color.White;
            this.m_ctrlDeposit.Caption = "";
            this.m_ctrlDeposit.Location = new System.Drawing.Point(24, 148);
            this.m_ctrlDeposit.Name = "m_ctrlDeposit";
            this.m_ctrlDeposit.Size = new System.Drawing.Size(100, 88);
            this.m_ctrlDeposit.TabIndex = 22;
            this.m_ctrlDeposit.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_ctrlGeneralLinks);
            this.panel1.Controls.Add(this.m_LinkShowOptions);
            this.panel1.Controls.Add(this.m_ctrlTransactionOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 486);
            this.panel1.TabIndex = 28;
            // 
            // m_ctrlGeneralLinks
            // 
            this.m_ctrlGeneralLinks.BackColor = System.Drawing.Color.White;
            this.m_ctrlGeneralLinks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ctrlGeneralLinks.Caption = "";
            this.m_ctrlGeneralLinks.Location = new System.Drawing.Point(80, 428);
            this.m_ctrlGeneralLinks.Name = "m_ctrlGeneralLinks";
            this.m_ctrlGeneralLinks.Size = new System.Drawing.Size(192, 56);
            this.m_ctrlGeneralLinks.TabIndex = 25;
            this.m_ctrlGeneralLinks.Visible = false;
            // 
            // m_LinkShowOptions
            // 
            this.m_LinkShowOptions.ActiveLinkColor = System.Drawing.Color.Black;
            this.m_LinkShowOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkShowOptions.Location = new System.Drawing.Point(72, 0);
            this.m_LinkShowOptions.Name = "m_LinkShowOptions";
            this.m_LinkShowOptions.Size = new System.Drawing.Size(96, 16);
            this.m_LinkShowOptions.TabIndex = 24;
            this.m_LinkShowOptions.TabStop = true;
            this.m_LinkShowOptions.Text = "Show Options";
            this.m_LinkShowOptions.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.m_LinkShowOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkShowOptions_LinkClicked);
            // 
            // m_ctrlTransactionOptions
            // 
            this.m_ctrlTransactionOptions.BackColor = System.Drawing.Color.White;
            this.m_ctrlTransactionOptions.m_bFirstDisplayOfTransactionOption = true;
            this.m_ctrlTransactionOptions.Caption = "";
            this.m_ctrlTransactionOptions.Location = new System.Drawing.Point(24, 16);
            this.m_ctrlTransactionOptions.m_PreviousRightPaneSelection = PelbeTec.RightPaneSelection.TransactionMatchingPane;
            this.m_ctrlTransactionOptions.Name = "m_ctrlTransactionOptions";
            this.m_ctrlTransactionOptions.Size = new System.Drawing.Size(400, 68);
            this.m_ctrlTransactionOptions.TabIndex = 25;
            this.m_ctrlTransactionOptions.Visible = false;
            // 
            // m_ctrlDownloadedTransactions
            // 
            this.m_ctrlDownloadedTransactions.BackColor = System.Drawing.Color.White;
            this.m_ctrlDownloadedTransactions.Caption = "";
            this.m_ctrlDownloadedTransactions.Location = new System.Drawing.Point(124, 128);
            this.m_ctrlDownloadedTransactions.Name = "m_ctrlDownloadedTransactions";
            this.m_ctrlDownloadedTransactions.Size = new System.Drawing.Size(288, 276);
            this.m_ctrlDownloadedTransactions.TabIndex = 23;
            this.m_ctrlDownloadedTransactions.Visible = false;
            // 
            // m_ctrlOptionsArrow
            // 
            this.m_ctrlOptionsArrow.Location = new System.Drawing.Point(158, 40);
            this.m_ctrlOptionsArrow.Name = "m_ctrlOptionsArrow";
            this.m_ctrlOptionsArrow.Size = new System.Drawing.Size(100, 88);
            this.m_ctrlOptionsArrow.TabIndex = 26;
            this.m_ctrlOptionsArrow.TabStop = false;
            this.m_ctrlOptionsArrow.Visible = false;
            // 
            // m_LabelQBAcctName
            // 
            this.m_LabelQBAcctName.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelQBAcctName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelQBAcctName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(126)))), ((int)(((byte)(96)))));
            this.m_LabelQBAcctName.Location = new System.Drawing.Point(136, 577);
            this.m_LabelQBAcctName.Name = "m_LabelQBAcctName";
            this.m_LabelQBAcctName.Size = new System.Drawing.Size(408, 24);
            this.m_LabelQBAcctName.TabIndex = 18;
            this.m_LabelQBAcctName.Text = "FenriVex Acct";
            this.m_LabelQBAcctName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelQBAcctName.Visible = false;
            // 
            // m_PictureBoxFILogo
            // 
            this.m_PictureBoxFILogo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PictureBoxFILogo.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxFILogo.Image")));
            this.m_PictureBoxFILogo.InitialImage = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxFILogo.InitialImage")));
            this.m_PictureBoxFILogo.Location = new System.Drawing.Point(0, 610);
            this.m_PictureBoxFILogo.Name = "m_PictureBoxFILogo";
            this.m_PictureBoxFILogo.Size = new System.Drawing.Size(801, 21);
            this.m_PictureBoxFILogo.TabIndex = 19;
            this.m_PictureBoxFILogo.TabStop = false;
            this.m_PictureBoxFILogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_PictureBoxFILogo_MouseMove);
            this.m_PictureBoxFILogo.Paint += new System.Windows.Forms.PaintEventHandler(this.m_PictureBoxFILogo_Paint);
            this.m_PictureBoxFILogo.MouseLeave += new System.EventHandler(this.m_PictureBoxFILogo_MouseLeave);
            this.m_PictureBoxFILogo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_PictureBoxFILogo_MouseClick);
            // 
            // m_LabelTotalDownloadedTranscationsCount
            // 
            this.m_LabelTotalDownloadedTranscationsCount.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelTotalDownloadedTranscationsCount.Location = new System.Drawing.Point(652, 84);
            this.m_LabelTotalDownloadedTranscationsCount.Name = "m_LabelTotalDownloadedTranscationsCount";
            this.m_LabelTotalDownloadedTranscationsCount.Size = new System.Drawing.Size(145, 20);
            this.m_LabelTotalDownloadedTranscationsCount.TabIndex = 24;
            this.m_LabelTotalDownloadedTranscationsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_LabelTotalDownloadedTransactions
            // 
            this.m_LabelTotalDownloadedTransactions.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelTotalDownloadedTransactions.Location = new System.Drawing.Point(553, 84);
            this.m_LabelTotalDownloadedTransactions.Name = "m_LabelTotalDownloadedTransactions";
            this.m_LabelTotalDownloadedTransactions.Size = new System.Drawing.Size(100, 20);
            this.m_LabelTotalDownloadedTransactions.TabIndex = 25;
            this.m_LabelTotalDownloadedTransactions.Text = "Total";
            this.m_LabelTotalDownloadedTransactions.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // UICtrl_OLBWorkflow
            // 
            this.Controls.Add(this.m_PanelMain);
            this.Name = "UICtrl_OLBWorkflow";
            this.Size = new System.Drawing.Size(801, 631);
            this.m_PanelMain.ResumeLayout(false);
            this.m_PanelMain.PerformLayout();
            this.m_MainSplitContainer.Panel1.ResumeLayout(false);
            this.m_MainSplitContainer.Panel2.ResumeLayout(false);
            this.m_MainSplitContainer.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlOptionsArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxFILogo)).EndInit();
            this.ResumeLayout(false);

            m_ctrlRHS_NoItemsOnLHS.Visible = false;
            m_ctrlManualMatch.Visible = false;
            m_ctrlTransfer.Visible = false;
            m_ctrlSimpleTransaction.Visible = false;
            m_ctrlMatchedTransaction.Visible = false;
            m_ctrlCCPaymentTransaction.Visible = false;

            m_ctrlBillPaymentTable.Visible = false;
            m_ctrlDeposit.Visible = false;
            m_ctrlGeneralLinks.Visible = false;
            m_ctrlDownloadedTransactions.Visible = false;

            UpdateDatasetStats();
            m_LabelUnmatchedItems.Visible = false;
            m_LabelNumberUnMatched.Visible = false;

            m_LabelMatched.Visible = false;
            m_LabelNumberMatched.Visible = false;
            m_LinkShowMatched.Visible = false;

            m_LabelNumberRenamed.Visible = false;
            m_LabelRenamed.Visible = false;
            m_LinkShowRenamed.Visible = false;

        }

        #endregion
    }
}
