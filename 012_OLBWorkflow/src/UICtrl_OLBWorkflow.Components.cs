using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using WinPoint = System.Windows.Point;
using WforeColor = System.Windows.Media.Color;

using WSB = System.Windows.Shapes;
using System.Windows.Media;
using System.Windows;


using PelbeTec;

using DropID = System.Guid;

namespace OLB_Workflow
{
    public partial class UICtrl_OLBWorkflow : System.Windows.Forms.UserControl
    {
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ToolTipUICtrl = new System.Windows.Forms.ToolTip(this.components);
            this.m_ToolTipRenamedTxnLink = new System.Windows.Forms.ToolTip(this.components);
            this.m_ToolTipMatchedTxnLink = new System.Windows.Forms.ToolTip(this.components);
            this.m_PanelMain = new DoubleBufferPanel();
            this.ChangeOLBMode = new System.Windows.Forms.LinkLabel();
            this.m_BtnFinishLater = new System.Windows.Forms.Button();
            this.m_MainSplitContainer = new DoubleBufferSplitContainer();
            this.panel1 = new DoubleBufferPanel();
            this.m_ctrlDownloadedTransactions = new PelbeTec.OLBFIDataTable();
            this.m_LabelLeftSideTitle = new System.Windows.Forms.Label();
            this.m_LabelTotalDownloadedTranscationsCount = new System.Windows.Forms.Label();
            this.m_LabelQBAcctName = new System.Windows.Forms.Label();
            this.m_LabelTotalDownloadedTransactions = new System.Windows.Forms.Label();
            this.m_PictureBoxFILogo = new System.Windows.Forms.PictureBox();
            this.m_LinkShowMatched = new System.Windows.Forms.LinkLabel();
            this.m_LabelNumberRenamed = new System.Windows.Forms.Label();
            this.m_LabelMatched = new System.Windows.Forms.Label();
            this.m_LabelRenamed = new System.Windows.Forms.Label();
            this.m_LabelUnmatchedItems = new System.Windows.Forms.Label();
            this.m_LinkShowRenamed = new System.Windows.Forms.LinkLabel();
            this.m_LabelNumberMatched = new System.Windows.Forms.Label();
            this.m_LabelNumberUnMatched = new System.Windows.Forms.Label();
            this.panel2 = new DoubleBufferPanel();
            this.m_BtnAcceptAddToQB = new System.Windows.Forms.Button();
            this.m_BtnNotAMatch = new System.Windows.Forms.Button();
            this.m_LabelRightSideTitle = new System.Windows.Forms.Label();
            this.m_ctrlBillPaymentTable = new PelbeTec.BillPaymentTable();
            this.m_ctrlOptionsArrow = new System.Windows.Forms.PictureBox();
            this.m_LinkShowOptions = new System.Windows.Forms.LinkLabel();
            this.m_ctrlRHS_NoItemsOnLHS = new PelbeTec.ZeroDataSate();
            this.m_ctrlTransfer = new PelbeTec.Transfer();
            this.m_ctrlDeposit = new PelbeTec.MoneyInDeposit();
            this.m_ctrlSimpleTransaction = new PelbeTec.SimpleTransaction();
            this.m_ctrlTransactionOptions = new PelbeTec.TransactionOptions();
            this.m_ctrlMatchedTransaction = new PelbeTec.MatchedTransaction();
            this.m_ctrlWelcomePane = new PelbeTec.WelcomePane();
            this.m_ctrlCCPaymentTransaction = new PelbeTec.CCPaymentTransaction();
            this.m_ctrlManualMatch = new PelbeTec.ManualMatch();
            this.m_ctrlGeneralLinks = new PelbeTec.VerticalPalette();
            this.m_PanelMain.SuspendLayout();
            this.m_MainSplitContainer.Panel1.SuspendLayout();
            this.m_MainSplitContainer.Panel2.SuspendLayout();
            this.m_MainSplitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxFILogo)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlOptionsArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PanelMain
            // 
            this.m_PanelMain.BackColor = System.Drawing.Color.Transparent;
            this.m_PanelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PanelMain.Controls.Add(this.ChangeOLBMode);
            this.m_PanelMain.Controls.Add(this.m_BtnFinishLater);
            this.m_PanelMain.Controls.Add(this.m_MainSplitContainer);
            this.m_PanelMain.Controls.Add(this.m_ctrlGeneralLinks);
            this.m_PanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_PanelMain.MinimumSize = new System.Drawing.Size(1000, 630);
            this.m_PanelMain.Name = "m_PanelMain";
            this.m_PanelMain.Size = new System.Drawing.Size(1000, 630);
            this.m_PanelMain.TabIndex = 3;
            this.m_PanelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.m_PanelMain_Paint);
            // 
            // ChangeOLBMode
            // 
            this.ChangeOLBMode.ActiveLinkColor = System.Drawing.Color.LightCyan;
            this.ChangeOLBMode.AutoSize = true;
            this.ChangeOLBMode.BackColor = System.Drawing.Color.Transparent;
            this.ChangeOLBMode.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ChangeOLBMode.LinkArea = new System.Windows.Forms.LinkArea(0, 26);
            this.ChangeOLBMode.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ChangeOLBMode.LinkColor = System.Drawing.Color.White;
            this.ChangeOLBMode.Location = new System.Drawing.Point(6, 11);
            this.ChangeOLBMode.Name = "ChangeOLBMode";
            this.ChangeOLBMode.Size = new System.Drawing.Size(146, _VK_RETURN);
            this.ChangeOLBMode.TabIndex = 3;
            this.ChangeOLBMode.TabStop = true;
            this.ChangeOLBMode.Text = "Change Online Banking Mode";
            this.ChangeOLBMode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeOLBMode_LinkClicked);
            // 
            // m_BtnFinishLater
            // 
            this.m_BtnFinishLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnFinishLater.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_BtnFinishLater.CausesValidation = false;
            this.m_BtnFinishLater.Location = new System.Drawing.Point(815, 599);
            this.m_BtnFinishLater.Name = "m_BtnFinishLater";
            this.m_BtnFinishLater.Size = new System.Drawing.Size(169, _VK_JUNJA);
            this.m_BtnFinishLater.TabIndex = 0;
            this.m_BtnFinishLater.TabStop = false;
            this.m_BtnFinishLater.Text = "Finish La&ter";
            this.m_BtnFinishLater.UseVisualStyleBackColor = false;
            this.m_BtnFinishLater.Click += new System.EventHandler(this.BtnClickFinishLater);
            // 
            // m_MainSplitContainer
            // 
            this.m_MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_MainSplitContainer.BackColor = System.Drawing.Color.Transparent;
            this.m_MainSplitContainer.Location = new System.Drawing.Point(6, _VK_NONCONVERT);
            this.m_MainSplitContainer.Name = "m_MainSplitContainer";
            // 
            // m_MainSplitContainer.Panel1
            // 
            this.m_MainSplitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.m_MainSplitContainer.Panel1.Controls.Add(this.panel1);
            this.m_MainSplitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_MainSplitContainer.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.m_MainSplitContainer_Panel1_Paint);
            this.m_MainSplitContainer.Panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_MainSplitContainer_Panel1_Scroll);
            this.m_MainSplitContainer.Panel1.Resize += new System.EventHandler(this.m_MainSplitContainer_Panel1_Resize);
            this.m_MainSplitContainer.Panel1MinSize = _VK_NUMPAD4;
            // 
            // m_MainSplitContainer.Panel2
            // 
            this.m_MainSplitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.m_MainSplitContainer.Panel2.Controls.Add(this.panel2);
            this.m_MainSplitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_MainSplitContainer.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.m_MainSplitContainer_Panel2_Paint);
            this.m_MainSplitContainer.Panel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_MainSplitContainer_Panel2_Scroll);
            this.m_MainSplitContainer.Panel2.Resize += new System.EventHandler(this.m_MainSplitContainer_Panel2_Resize);
            this.m_MainSplitContainer.Panel2MinSize = _VK_NUMPAD4;
            this.m_MainSplitContainer.Size = new System.Drawing.Size(985, 561);
            this.m_MainSplitContainer.SplitterDistance = 368;
            this.m_MainSplitContainer.SplitterWidth = 10;
            this.m_MainSplitContainer.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(380, 540);
            this.panel1.Controls.Add(this.m_ctrlDownloadedTransactions);
            this.panel1.Controls.Add(this.m_LabelLeftSideTitle);
            this.panel1.Controls.Add(this.m_LabelTotalDownloadedTranscationsCount);
            this.panel1.Controls.Add(this.m_LabelQBAcctName);
            this.panel1.Controls.Add(this.m_LabelTotalDownloadedTransactions);
            this.panel1.Controls.Add(this.m_PictureBoxFILogo);
            this.panel1.Controls.Add(this.m_LinkShowMatched);
            this.panel1.Controls.Add(this.m_LabelNumberRenamed);
            this.panel1.Controls.Add(this.m_LabelMatched);
            this.panel1.Controls.Add(this.m_LabelRenamed);
            this.panel1.Controls.Add(this.m_LabelUnmatchedItems);
            this.panel1.Controls.Add(this.m_LinkShowRenamed);
            this.panel1.Controls.Add(this.m_LabelNumberMatched);
            this.panel1.Controls.Add(this.m_LabelNumberUnMatched);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 561);
            this.panel1.TabIndex = 1002;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_Scroll);
            // 
            // m_ctrlDownloadedTransactions
            // 
            this.m_ctrlDownloadedTransactions.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_ctrlDownloadedTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlDownloadedTransactions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ctrlDownloadedTransactions.BackColor = System.Drawing.Color.White;
            this.m_ctrlDownloadedTransactions.Location = new System.Drawing.Point(3, 186);
            this.m_ctrlDownloadedTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlDownloadedTransactions.MinimumSize = new System.Drawing.Size(ALT_1, 230);
            this.m_ctrlDownloadedTransactions.Name = "m_ctrlDownloadedTransactions";
            this.m_ctrlDownloadedTransactions.Size = new System.Drawing.Size(362, 318);
            this.m_ctrlDownloadedTransactions.TabIndex = 11;
            this.m_ctrlDownloadedTransactions.DeleteButtonClicked += new PelbeTec.OLBFIDataTable.DeleteButtonClickedHandler(this.DoOpenDeleteMultipleDialog);
            this.m_ctrlDownloadedTransactions.RowSelectionChanged += new PelbeTec.OLBFIDataTable.RowSelectionChangedHandler(this.OnLHSGridRowSelectionChanged);
            this.m_ctrlDownloadedTransactions.AcceptAllButtonClicked += new PelbeTec.OLBFIDataTable.AcceptAllButtonClickedHandler(this.DoAcceptMultiple);
            this.m_ctrlDownloadedTransactions.Leave += new System.EventHandler(this.m_ctrlDownloadedTransactions_Leave);
            this.m_ctrlDownloadedTransactions.Enter += new System.EventHandler(this.m_ctrlDownloadedTransactions_Enter);
            // 
            // m_LabelLeftSideTitle
            // 
            this.m_LabelLeftSideTitle.AutoSize = true;
            this.m_LabelLeftSideTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelLeftSideTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelLeftSideTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), _VK_F19, ((int)(((byte)(149)))));
            this.m_LabelLeftSideTitle.Location = new System.Drawing.Point(11, _VK_CAPITAL);
            this.m_LabelLeftSideTitle.Name = "m_LabelLeftSideTitle";
            this.m_LabelLeftSideTitle.Size = new System.Drawing.Size(257, _VK_JUNJA);
            this.m_LabelLeftSideTitle.TabIndex = 10;
            this.m_LabelLeftSideTitle.Text = "Downloaded Transactions";
            // 
            // m_LabelTotalDownloadedTranscationsCount
            // 
            this.m_LabelTotalDownloadedTranscationsCount.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelTotalDownloadedTranscationsCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelTotalDownloadedTranscationsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelTotalDownloadedTranscationsCount.Location = new System.Drawing.Point(8, 156);
            this.m_LabelTotalDownloadedTranscationsCount.Name = "m_LabelTotalDownloadedTranscationsCount";
            this.m_LabelTotalDownloadedTranscationsCount.Size = new System.Drawing.Size(_VK_LEFT, 15);
            this.m_LabelTotalDownloadedTranscationsCount.TabIndex = 14;
            this.m_LabelTotalDownloadedTranscationsCount.Text = "0";
            this.m_LabelTotalDownloadedTranscationsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_LabelQBAcctName
            // 
            this.m_LabelQBAcctName.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelQBAcctName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelQBAcctName.ForeColor = System.Drawing.Color.FromArgb(_VK_NUMPAD6, _VK_NUMPAD6, _VK_NUMPAD6);
            this.m_LabelQBAcctName.Location = new System.Drawing.Point(_VK_RETURN, _VK_PRINT);
            this.m_LabelQBAcctName.Name = "m_LabelQBAcctName";
            this.m_LabelQBAcctName.Size = new System.Drawing.Size(259, _VK_JUNJA);
            this.m_LabelQBAcctName.TabIndex = _VK_CLEAR;
            this.m_LabelQBAcctName.Text = "QB Acct Name Goes HERE";
            this.m_LabelQBAcctName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_LabelTotalDownloadedTransactions
            // 
            this.m_LabelTotalDownloadedTransactions.AutoSize = true;
            this.m_LabelTotalDownloadedTransactions.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelTotalDownloadedTransactions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelTotalDownloadedTransactions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelTotalDownloadedTransactions.Location = new System.Drawing.Point(_VK_INSERT, 156);
            this.m_LabelTotalDownloadedTransactions.Name = "m_LabelTotalDownloadedTransactions";
            this.m_LabelTotalDownloadedTransactions.Size = new System.Drawing.Size(268, _VK_RETURN);
            this.m_LabelTotalDownloadedTransactions.TabIndex = _VK_RETURN;
            this.m_LabelTotalDownloadedTransactions.Text = "Total to be reviewed and added to FenriVex";
            // 
            // m_PictureBoxFILogo
            // 
            this.m_PictureBoxFILogo.BackColor = System.Drawing.Color.Transparent;
            this.m_PictureBoxFILogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PictureBoxFILogo.ErrorImage = null;
            this.m_PictureBoxFILogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_PictureBoxFILogo.InitialImage = null;
            this.m_PictureBoxFILogo.Location = new System.Drawing.Point(272, 7);
            this.m_PictureBoxFILogo.Margin = new System.Windows.Forms.Padding(0);
            this.m_PictureBoxFILogo.Name = "m_PictureBoxFILogo";
            this.m_PictureBoxFILogo.Size = new System.Drawing.Size(_VK_F9, 60);
            this.m_PictureBoxFILogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxFILogo.TabIndex = 15;
            this.m_PictureBoxFILogo.TabStop = false;
            this.m_PictureBoxFILogo.WaitOnLoad = true;
            // 
            // m_LinkShowMatched
            // 
            this.m_LinkShowMatched.AutoSize = true;
            this.m_LinkShowMatched.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LinkShowMatched.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LinkShowMatched.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_LinkShowMatched.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.m_LinkShowMatched.Location = new System.Drawing.Point(ALT_O, _VK_LWIN);
            this.m_LinkShowMatched.Name = "m_LinkShowMatched";
            this.m_LinkShowMatched.Size = new System.Drawing.Size(_VK_CONVERT, _VK_RETURN);
            this.m_LinkShowMatched.TabIndex = 16;
            this.m_LinkShowMatched.TabStop = true;
            this.m_LinkShowMatched.Text = "H&ide";
            this.m_LinkShowMatched.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MatchedLinkLabel_LinkClicked);
            this.m_LinkShowMatched.MouseHover += new System.EventHandler(this.m_LinkShowMatched_MouseHover);
            // 
            // m_LabelNumberRenamed
            // 
            this.m_LabelNumberRenamed.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberRenamed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelNumberRenamed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelNumberRenamed.Location = new System.Drawing.Point(8, _VK_SEPARATOR);
            this.m_LabelNumberRenamed.Name = "m_LabelNumberRenamed";
            this.m_LabelNumberRenamed.Size = new System.Drawing.Size(_VK_SPACE, 15);
            this.m_LabelNumberRenamed.TabIndex = 9;
            this.m_LabelNumberRenamed.Text = "0";
            this.m_LabelNumberRenamed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_LabelMatched
            // 
            this.m_LabelMatched.AutoSize = true;
            this.m_LabelMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelMatched.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelMatched.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelMatched.Location = new System.Drawing.Point(_VK_INSERT, 90);
            this.m_LabelMatched.Name = "m_LabelMatched";
            this.m_LabelMatched.Size = new System.Drawing.Size(WM_SYSKEYUP, _VK_RETURN);
            this.m_LabelMatched.TabIndex = 2;
            this.m_LabelMatched.Text = "Matched to existing FenriVex/register transactions";
            // 
            // m_LabelRenamed
            // 
            this.m_LabelRenamed.AutoSize = true;
            this.m_LabelRenamed.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelRenamed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelRenamed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelRenamed.Location = new System.Drawing.Point(_VK_INSERT, _VK_SEPARATOR);
            this.m_LabelRenamed.Name = "m_LabelRenamed";
            this.m_LabelRenamed.Size = new System.Drawing.Size(231, _VK_RETURN);
            this.m_LabelRenamed.TabIndex = 8;
            this.m_LabelRenamed.Text = "New transactions created using renaming rules";
            // 
            // m_LabelUnmatchedItems
            // 
            this.m_LabelUnmatchedItems.AutoSize = true;
            this.m_LabelUnmatchedItems.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelUnmatchedItems.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelUnmatchedItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelUnmatchedItems.Location = new System.Drawing.Point(_VK_INSERT, _VK_F15);
            this.m_LabelUnmatchedItems.Name = "m_LabelUnmatchedItems";
            this.m_LabelUnmatchedItems.Size = new System.Drawing.Size(125, _VK_RETURN);
            this.m_LabelUnmatchedItems.TabIndex = 3;
            this.m_LabelUnmatchedItems.Text = "Unmatched Transactions";
            // 
            // m_LinkShowRenamed
            // 
            this.m_LinkShowRenamed.AutoSize = true;
            this.m_LinkShowRenamed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LinkShowRenamed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LinkShowRenamed.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_LinkShowRenamed.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.m_LinkShowRenamed.Location = new System.Drawing.Point(ALT_O, _VK_SEPARATOR);
            this.m_LinkShowRenamed.Name = "m_LinkShowRenamed";
            this.m_LinkShowRenamed.Size = new System.Drawing.Size(_VK_CONVERT, _VK_RETURN);
            this.m_LinkShowRenamed.TabIndex = _VK_CONTROL;
            this.m_LinkShowRenamed.TabStop = true;
            this.m_LinkShowRenamed.Text = "H&ide";
            this.m_LinkShowRenamed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PreFillLinkLabel_LinkClicked);
            this.m_LinkShowRenamed.MouseHover += new System.EventHandler(this.m_LinkShowRenamed_MouseHover);
            // 
            // m_LabelNumberMatched
            // 
            this.m_LabelNumberMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberMatched.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelNumberMatched.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelNumberMatched.Location = new System.Drawing.Point(8, 89);
            this.m_LabelNumberMatched.Name = "m_LabelNumberMatched";
            this.m_LabelNumberMatched.Size = new System.Drawing.Size(_VK_SPACE, 15);
            this.m_LabelNumberMatched.TabIndex = 4;
            this.m_LabelNumberMatched.Text = "0";
            this.m_LabelNumberMatched.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_LabelNumberUnMatched
            // 
            this.m_LabelNumberUnMatched.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelNumberUnMatched.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelNumberUnMatched.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_LabelNumberUnMatched.Location = new System.Drawing.Point(8, _VK_F15);
            this.m_LabelNumberUnMatched.Name = "m_LabelNumberUnMatched";
            this.m_LabelNumberUnMatched.Size = new System.Drawing.Size(_VK_SPACE, 15);
            this.m_LabelNumberUnMatched.TabIndex = 5;
            this.m_LabelNumberUnMatched.Text = "0";
            this.m_LabelNumberUnMatched.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoScrollMinSize = new System.Drawing.Size(590, 560);
            this.panel2.Controls.Add(this.m_BtnAcceptAddToQB);
            this.panel2.Controls.Add(this.m_BtnNotAMatch);
            this.panel2.Controls.Add(this.m_LabelRightSideTitle);
            this.panel2.Controls.Add(this.m_ctrlBillPaymentTable);
            this.panel2.Controls.Add(this.m_ctrlOptionsArrow);
            this.panel2.Controls.Add(this.m_LinkShowOptions);
            this.panel2.Controls.Add(this.m_ctrlRHS_NoItemsOnLHS);
            this.panel2.Controls.Add(this.m_ctrlTransfer);
            this.panel2.Controls.Add(this.m_ctrlDeposit);
            this.panel2.Controls.Add(this.m_ctrlSimpleTransaction);
            this.panel2.Controls.Add(this.m_ctrlTransactionOptions);
            this.panel2.Controls.Add(this.m_ctrlMatchedTransaction);
            this.panel2.Controls.Add(this.m_ctrlWelcomePane);
            this.panel2.Controls.Add(this.m_ctrlCCPaymentTransaction);
            this.panel2.Controls.Add(this.m_ctrlManualMatch);

            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(607, 561);
            this.panel2.TabIndex = 3;
            this.panel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel2_Scroll);
            
            // 
            // m_BtnAcceptAddToQB
            // 
            this.m_BtnAcceptAddToQB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnAcceptAddToQB.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_BtnAcceptAddToQB.CausesValidation = false;
            this.m_BtnAcceptAddToQB.Location = new System.Drawing.Point(406, 527);
            this.m_BtnAcceptAddToQB.Name = "m_BtnAcceptAddToQB";
            this.m_BtnAcceptAddToQB.Size = new System.Drawing.Size(169, _VK_JUNJA);
            this.m_BtnAcceptAddToQB.TabIndex = 1;
            this.m_BtnAcceptAddToQB.Text = "&Add to FenriVex";
            this.m_BtnAcceptAddToQB.UseVisualStyleBackColor = false;
            this.m_BtnAcceptAddToQB.Click += new System.EventHandler(this.AcceptAdd2QBButton_Click);
            this.m_BtnAcceptAddToQB.Leave += new System.EventHandler(this.AcceptAdd2QBButton_Leave);
            this.m_BtnAcceptAddToQB.Enter += new System.EventHandler(this.AcceptAdd2QBButton_Enter);

            // 
            // m_BtnNotAMatch
            // 
            this.m_BtnNotAMatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnNotAMatch.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_BtnNotAMatch.CausesValidation = false;
            this.m_BtnNotAMatch.Location = new System.Drawing.Point(225, 527);
            this.m_BtnNotAMatch.Name = "m_BtnNotAMatch";
            this.m_BtnNotAMatch.Size = new System.Drawing.Size(169, _VK_JUNJA);
            this.m_BtnNotAMatch.TabIndex = 2;
            this.m_BtnNotAMatch.Text = "&Not a Match";
            this.m_BtnNotAMatch.UseVisualStyleBackColor = false;
            this.m_BtnNotAMatch.Click += new System.EventHandler(this.NotAMatchButton_Click);
            
            // 
            // m_LabelRightSideTitle
            // 
            this.m_LabelRightSideTitle.AutoSize = true;
            this.m_LabelRightSideTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelRightSideTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelRightSideTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), _VK_NUMLOCK, ((int)(((byte)(0)))));
            this.m_LabelRightSideTitle.Location = new System.Drawing.Point(5, 11);
            this.m_LabelRightSideTitle.Name = "m_LabelRightSideTitle";
            this.m_LabelRightSideTitle.Size = new System.Drawing.Size(391, _VK_NONCONVERT);
            this.m_LabelRightSideTitle.TabIndex = 5;
            this.m_LabelRightSideTitle.Text = "create a fenrivex payment";
            // 
            // m_ctrlBillPaymentTable
            // 
            this.m_ctrlBillPaymentTable.Amount = "0.00";
            this.m_ctrlBillPaymentTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlBillPaymentTable.AutoSize = true;
            this.m_ctrlBillPaymentTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ctrlBillPaymentTable.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlBillPaymentTable.Date = "07-24-2009";
            this.m_ctrlBillPaymentTable.DownloadedName = "OLB FI DOWNLOAD PAYEE NAME";
            this.m_ctrlBillPaymentTable.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlBillPaymentTable.Location = new System.Drawing.Point(8, _VK_HELP);
            this.m_ctrlBillPaymentTable.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlBillPaymentTable.Memo = "";
            this.m_ctrlBillPaymentTable.MinimumSize = new System.Drawing.Size(500, 397);
            this.m_ctrlBillPaymentTable.Name = "m_ctrlBillPaymentTable";
            this.m_ctrlBillPaymentTable.Number = "";
            this.m_ctrlBillPaymentTable.Size = new System.Drawing.Size(579, 397);
            this.m_ctrlBillPaymentTable.TabIndex = _VK_ESCAPE;
            this.m_ctrlBillPaymentTable.TotalPayment = "0.00";
            this.m_ctrlBillPaymentTable.BillPaymentGridLeave += new PelbeTec.BillPaymentTable.D_BillPaymentGridLeaveHandler(this.m_ctrlBillPaymentTable_BillPaymentGridLeave);
            this.m_ctrlBillPaymentTable.VendorComboBoxChanged += new PelbeTec.BillPaymentTable.VendorComboBoxChangedHandler(this.billPaymentTable_VendorComboBoxChanged);
            this.m_ctrlBillPaymentTable.AccountComboBoxChanged += new PelbeTec.BillPaymentTable.AccountComboBoxChangedHandler(this.billPaymentTable_AccountComboBoxChanged);
            this.m_ctrlBillPaymentTable.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ctrlBillPaymentTable.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ctrlBillPaymentTable.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ctrlBillPaymentTable.BillPaymentGridEnter += new PelbeTec.BillPaymentTable.D_BillPaymentGridEnterHandler(this.m_ctrlBillPaymentTable_BillPaymentGridEnter);
            this.m_ctrlBillPaymentTable.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_ctrlBillPaymentTable.BillPaymentGridArrowKeyDown += new PelbeTec.BillPaymentTable.D_BillPaymentGridArrowKeyDownHandler(this.m_ctrlBillPaymentTable_BillPaymentGridArrowKeyDown);
            this.m_ctrlBillPaymentTable.BillPaymentGridMouseCellClicked += new PelbeTec.BillPaymentTable.D_BillPaymentGridMouseCellClickedHandler(this.m_ctrlBillPaymentTable_BillPaymentGridMouseCellClicked);
            // 
            // m_ctrlOptionsArrow
            // 
            this.m_ctrlOptionsArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlOptionsArrow.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlOptionsArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_ctrlOptionsArrow.ErrorImage = null;
            this.m_ctrlOptionsArrow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_ctrlOptionsArrow.InitialImage = null;
            this.m_ctrlOptionsArrow.Location = new System.Drawing.Point(440, 25);
            this.m_ctrlOptionsArrow.Margin = new System.Windows.Forms.Padding(0);
            this.m_ctrlOptionsArrow.Name = "m_ctrlOptionsArrow";
            this.m_ctrlOptionsArrow.Size = new System.Drawing.Size(8, 9);
            this.m_ctrlOptionsArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_ctrlOptionsArrow.TabIndex = _VK_CONVERT;
            this.m_ctrlOptionsArrow.TabStop = false;
            this.m_ctrlOptionsArrow.WaitOnLoad = true;

            // 
            // m_LinkShowOptions
            // 
            this.m_LinkShowOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LinkShowOptions.AutoSize = true;
            this.m_LinkShowOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkShowOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LinkShowOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_LinkShowOptions.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.m_LinkShowOptions.Location = new System.Drawing.Point(451, _VK_JUNJA);
            this.m_LinkShowOptions.Name = "m_LinkShowOptions";
            this.m_LinkShowOptions.Size = new System.Drawing.Size(_VK_NUMPAD6, _VK_RETURN);
            this.m_LinkShowOptions.TabIndex = _VK_NONCONVERT;
            this.m_LinkShowOptions.TabStop = true;
            this.m_LinkShowOptions.Text = "Show Other Options";
            this.m_LinkShowOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowOptionsLink_LinkClicked);
            this.m_LinkShowOptions.MouseHover += new System.EventHandler(this.LinkShowOptions_MouseHover);
            // 
            // m_ctrlRHS_NoItemsOnLHS
            // 
            this.m_ctrlRHS_NoItemsOnLHS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlRHS_NoItemsOnLHS.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlRHS_NoItemsOnLHS.Location = new System.Drawing.Point(_VK_DELETE, 83);
            this.m_ctrlRHS_NoItemsOnLHS.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlRHS_NoItemsOnLHS.Name = "m_ctrlRHS_NoItemsOnLHS";
            this.m_ctrlRHS_NoItemsOnLHS.Size = new System.Drawing.Size(506, _VK_F9);
            this.m_ctrlRHS_NoItemsOnLHS.TabIndex = _VK_FINAL;
            // 
            // m_ctrlTransfer
            // 
            this.m_ctrlTransfer.Amount = "";
            this.m_ctrlTransfer.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlTransfer.Date = "Thursday, August 28, 2008";
            this.m_ctrlTransfer.FromAccount = "";
            this.m_ctrlTransfer.Location = new System.Drawing.Point(_VK_SEPARATOR, 195);
            this.m_ctrlTransfer.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlTransfer.MinimumSize = new System.Drawing.Size(366, 170);
            this.m_ctrlTransfer.Name = "m_ctrlTransfer";
            this.m_ctrlTransfer.Size = new System.Drawing.Size(366, 170);
            this.m_ctrlTransfer.TabIndex = 10;
            this.m_ctrlTransfer.ToAccount = "";
            // 
            // m_ctrlDeposit
            // 
            this.m_ctrlDeposit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_ctrlDeposit.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlDeposit.DownloadedAmount = "0.00";
            this.m_ctrlDeposit.Location = new System.Drawing.Point(3, _VK_HELP);
            this.m_ctrlDeposit.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlDeposit.MinimumSize = new System.Drawing.Size(580, 476);
            this.m_ctrlDeposit.Name = "m_ctrlDeposit";
            this.m_ctrlDeposit.Size = new System.Drawing.Size(580, 477);
            this.m_ctrlDeposit.strDate = "07-24-2009";
            this.m_ctrlDeposit.strMemo = "";
            this.m_ctrlDeposit.TabIndex = _VK_MENU;
            this.m_ctrlDeposit.Total = "0.00";
            this.m_ctrlDeposit.DepositListLeave += new PelbeTec.MoneyInDeposit.D_DepositListLeaveHandler(this.m_ctrlDeposit_DepositListLeave);
            this.m_ctrlDeposit.RemoveButtonEnabledChanged += new PelbeTec.MoneyInDeposit.RemoveButtonEnabledChangedHandler(this.moneyInDeposit1_RemoveButtonEnabledChanged);
            this.m_ctrlDeposit.UndepositedFundsGridEnter += new PelbeTec.MoneyInDeposit.D_UndepositedFundsGridLeaveHandler(this.m_ctrlDeposit_UndepositedFundsGridEnter);
            this.m_ctrlDeposit.OpenInvoicesGridEnter += new PelbeTec.MoneyInDeposit.D_OpenInvoicesGridEnterHandler(this.m_ctrlDeposit_OpenInvoicesGridEnter);
            this.m_ctrlDeposit.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ctrlDeposit.DepositListEnter += new PelbeTec.MoneyInDeposit.D_DepositListEnterHandler(this.m_ctrlDeposit_DepositListEnter);
            this.m_ctrlDeposit.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ctrlDeposit.UndepositedFundsGridLeave += new PelbeTec.MoneyInDeposit.D_UndepositedFundsGridLeaveHandler(this.m_ctrlDeposit_UndepositedFundsGridLeave);
            this.m_ctrlDeposit.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ctrlDeposit.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_ctrlDeposit.OpenInvoicesGridLeave += new PelbeTec.MoneyInDeposit.D_OpenInvoicesGridLeaveHandler(this.m_ctrlDeposit_OpenInvoicesGridLeave);
            // 
            // m_ctrlSimpleTransaction
            // 
            this.m_ctrlSimpleTransaction.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_ctrlSimpleTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_ctrlSimpleTransaction.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlSimpleTransaction.GetTopIndexDelegate = null;
            this.m_ctrlSimpleTransaction.Location = new System.Drawing.Point(5, _VK_DELETE);
            this.m_ctrlSimpleTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlSimpleTransaction.MinimumSize = new System.Drawing.Size(581, 403);
            this.m_ctrlSimpleTransaction.Name = "m_ctrlSimpleTransaction";
            this.m_ctrlSimpleTransaction.Size = new System.Drawing.Size(581, 418);
            this.m_ctrlSimpleTransaction.strAmount = "";
            this.m_ctrlSimpleTransaction.strDate = "07-24-2009";
            this.m_ctrlSimpleTransaction.strDownloadName = "OLB FI DOWNLOAD PAYEE NAME";
            this.m_ctrlSimpleTransaction.strMemo = "";
			this.m_ctrlSimpleTransaction.strNumber = "";
            this.m_ctrlSimpleTransaction.strSourceAccount = "";
            this.m_ctrlSimpleTransaction.TabIndex = 11;
            this.m_ctrlSimpleTransaction.RemoveButtonEnabledChanged += new PelbeTec.SimpleTransaction.RemoveButtonEnabledChangedHandler(this.simpleTransaction1_RemoveButtonEnabledChanged);
            this.m_ctrlSimpleTransaction.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ctrlSimpleTransaction.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ctrlSimpleTransaction.LeaveGrid += new PelbeTec.SimpleTransaction.LeaveGridHandler(this.m_ctrlSimpleTransaction_LeaveGrid);
            this.m_ctrlSimpleTransaction.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ctrlSimpleTransaction.GridCellEnter += new PelbeTec.SimpleTransaction.GridCellEnterHandler(this.m_ctrlSimpleTransaction_GridCellEnter);
            this.m_ctrlSimpleTransaction.EnterControlforTabbing += new PelbeTec.SimpleTransaction.EnterControlforTabbingHandler(this.m_ctrlSimpleTransaction_EnterControlforTabbing);
            this.m_ctrlSimpleTransaction.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_ctrlSimpleTransaction.ShowSplitClicked += new PelbeTec.SimpleTransaction.ShowSplitHandler(this.ShowSimpleTransactionDetails);
            this.m_ctrlSimpleTransaction.HideSplitClicked += new PelbeTec.SimpleTransaction.HideSplitHandler(this.HideSimpleTransactionDetails);
            this.m_ctrlSimpleTransaction.PayeeNameChanged += new PelbeTec.SimpleTransaction.PayeeNameChangedHandler(this.simpleTransaction1_PayeeNameChanged);


            // 
            // m_ctrlTransactionOptions
            // 
            this.m_ctrlTransactionOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_ctrlTransactionOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_ctrlTransactionOptions.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_ctrlTransactionOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlTransactionOptions.Location = new System.Drawing.Point(4, _VK_DELETE);
            this.m_ctrlTransactionOptions.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlTransactionOptions.Name = "m_ctrlTransactionOptions";
            this.m_ctrlTransactionOptions.Size = new System.Drawing.Size(572, _VK_F6);
            this.m_ctrlTransactionOptions.TabIndex = 21;
            this.m_ctrlTransactionOptions.Radio1ButtonChanged += new PelbeTec.TransactionOptions.Radio1ButtonChangedHandler(this.transactionOptions1_Radio1ButtonChanged);
            this.m_ctrlTransactionOptions.Radio4ButtonChanged += new PelbeTec.TransactionOptions.Radio4ButtonChangedHandler(this.transactionOptions1_Radio4ButtonChanged);
            this.m_ctrlTransactionOptions.Radio2ButtonChanged += new PelbeTec.TransactionOptions.Radio1ButtonChangedHandler(this.transactionOptions1_Radio2ButtonChanged);
            this.m_ctrlTransactionOptions.Radio3ButtonChanged += new PelbeTec.TransactionOptions.Radio3ButtonChangedHandler(this.transactionOptions1_Radio3ButtonChanged);
           
            // 
            // m_ctrlMatchedTransaction
            // 
            this.m_ctrlMatchedTransaction.Account = ((string)(null));
            this.m_ctrlMatchedTransaction.Amount = ((string)(null));
            this.m_ctrlMatchedTransaction.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlMatchedTransaction.Date = "07-24-2009";
            this.m_ctrlMatchedTransaction.Location = new System.Drawing.Point(11, _VK_NUMPAD7);
            this.m_ctrlMatchedTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlMatchedTransaction.MaximumSize = new System.Drawing.Size(550, _VK_F9);
            this.m_ctrlMatchedTransaction.Memo = "";
            this.m_ctrlMatchedTransaction.MinimumSize = new System.Drawing.Size(550, _VK_F9);
            this.m_ctrlMatchedTransaction.Name = "m_ctrlMatchedTransaction";
            this.m_ctrlMatchedTransaction.Number = ((string)(null));
            this.m_ctrlMatchedTransaction.Payee = ((string)(null));
            this.m_ctrlMatchedTransaction.Size = new System.Drawing.Size(550, _VK_F9);
            this.m_ctrlMatchedTransaction.TabIndex = 26;
            this.m_ctrlMatchedTransaction.Type = ((string)(null));
            // 
            // m_ctrlWelcomePane
            // 
            this.m_ctrlWelcomePane.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlWelcomePane.Location = new System.Drawing.Point(8, 75);
            this.m_ctrlWelcomePane.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlWelcomePane.MinimumSize = new System.Drawing.Size(560, 220);
            this.m_ctrlWelcomePane.Name = "m_ctrlWelcomePane";
            this.m_ctrlWelcomePane.Size = new System.Drawing.Size(560, 395);
            this.m_ctrlWelcomePane.TabIndex = 25;
            // 
            // m_ctrlCCPaymentTransaction
            //
            this.m_ctrlCCPaymentTransaction.Account = "";
            this.m_ctrlCCPaymentTransaction.Amount = "";
            this.m_ctrlCCPaymentTransaction.Date = "07-24-2009";
            this.m_ctrlCCPaymentTransaction.DownloadName = "OLB FI DOWNLOAD PAYEE NAME";
            this.m_ctrlCCPaymentTransaction.Location = new System.Drawing.Point(11, 59);
            this.m_ctrlCCPaymentTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlCCPaymentTransaction.Memo = "";
            this.m_ctrlCCPaymentTransaction.MinimumSize = new System.Drawing.Size(570, ALT_S);
            this.m_ctrlCCPaymentTransaction.Name = "m_ctrlCCPaymentTransaction";
            this.m_ctrlCCPaymentTransaction.Number = "";
            this.m_ctrlCCPaymentTransaction.PayeeName = "";
            this.m_ctrlCCPaymentTransaction.Size = new System.Drawing.Size(570, ALT_S);
            this.m_ctrlCCPaymentTransaction.SourceAccount = "";
            this.m_ctrlCCPaymentTransaction.TabIndex = 1003;
            this.m_ctrlCCPaymentTransaction.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ctrlCCPaymentTransaction.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ctrlCCPaymentTransaction.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ctrlCCPaymentTransaction.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            // 
            // m_ctrlManualMatch
            // 
            this.m_ctrlManualMatch.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlManualMatch.Date = "Thursday, August 28, 2008";
            this.m_ctrlManualMatch.DepositAmount = "";
            this.m_ctrlManualMatch.Location = new System.Drawing.Point(4, _VK_HELP);
            this.m_ctrlManualMatch.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlManualMatch.MinimumSize = new System.Drawing.Size(580, ALT_C);
            this.m_ctrlManualMatch.Name = "m_ctrlManualMatch";
            this.m_ctrlManualMatch.Number = "";
            this.m_ctrlManualMatch.PayeeName = "";
            this.m_ctrlManualMatch.PaymentAmount = "";
            this.m_ctrlManualMatch.Size = new System.Drawing.Size(583, 442);
            this.m_ctrlManualMatch.TabIndex = 9;
            this.m_ctrlManualMatch.ThirtyDayCheckBoxChanged += new PelbeTec.ManualMatch.ThirtyDayCheckBoxChangedHandler(this.m_ctrlManualMatch_ThirtyDayCheckBoxChanged);
            this.m_ctrlManualMatch.GridSelectionChanged += new PelbeTec.ManualMatch.GridSelectionChangedHandler(this.m_ctrlManualMatch_GridSelectionChanged);
            this.m_ctrlManualMatch.ShowAllCheckBoxChanged += new PelbeTec.ManualMatch.ShowAllCheckBoxChangedHandler(this.m_ctrlManualMatch_ShowAllCheckBoxChanged);
            

            // 
            // m_ctrlGeneralLinks
            // 
            this.m_ctrlGeneralLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlGeneralLinks.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlGeneralLinks.Location = new System.Drawing.Point(715, 6);
            this.m_ctrlGeneralLinks.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctrlGeneralLinks.Name = "m_ctrlGeneralLinks";
            this.m_ctrlGeneralLinks.Size = new System.Drawing.Size(267, _VK_MENU);
            this.m_ctrlGeneralLinks.TabIndex = 2;
            this.m_ctrlGeneralLinks.TabStop = false;
            //
            // UICtrl_OLBWorkflow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_PanelMain);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(760, 560);
            this.Name = "UICtrl_OLBWorkflow";
            this.Size = new System.Drawing.Size(1000, 630);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UICtrl_OLBWorkflow_HelpRequested);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UICtrl_OLBWorkflow_KeyPress);
            this.m_PanelMain.ResumeLayout(false);
            this.m_PanelMain.PerformLayout();
            this.m_MainSplitContainer.Panel1.ResumeLayout(false);
            this.m_MainSplitContainer.Panel2.ResumeLayout(false);
            this.m_MainSplitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxFILogo)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlOptionsArrow)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
