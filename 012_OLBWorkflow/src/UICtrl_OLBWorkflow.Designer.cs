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


    }
}
