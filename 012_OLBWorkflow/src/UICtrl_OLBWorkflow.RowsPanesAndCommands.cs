/*
 * Runs the online banking window: a left-hand list of downloaded rows filtered by status with
 * their counts, a right-hand pane for the selected row, and the commands its buttons, links and
 * keys send to the host. The master controller chooses and shows the pane, the data provider
 * supplies rows, counts and preferences, and the proxy carries each host command as a one-element
 * string array passed by ref. m_bProcessing is raised around every change the code makes to the
 * list itself, so the selection handler rebuilds the pane only for the user's own clicks. Edits
 * are detected by comparing the transaction captured when a pane is filled with the one it would
 * save now. The constructor wires delegates, the tab order and the Add new hooks, and Form1_Load
 * then loads the rows, the filter and the saved layout before the first row is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// The window's start, its list of downloaded rows and their counts, the host commands its
    /// buttons, links and keys run, and what the right-hand panes ask of it.
    /// </summary>
    public partial class UICtrl_OLBWorkflow : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The ampersand marks each link's access key, so these texts carry Alt+S and Alt+I, the
        /// same keys DoShowRenamedOrMatched and DoHideMatchedOrRenamed answer.
        /// </summary>
        private const string strShowLinkText = "&Show";
        private const string strHideLinkText = "H&ide";

        /// <summary>
        /// The width the layout was designed at; the saved splitter position is kept in design
        /// units, so that it means the same once the window is scaled to its font; both ways
        /// round, so that it does not creep each time the window closes.
        /// </summary>
        private const int DesignWidth = 1000;

        /// <summary>
        /// Raised around each change the code itself makes to the list (loading, filtering,
        /// selecting back) and lowered right after, so OnLHSGridRowSelectionChanged returns early
        /// instead of rebuilding the right-hand pane for it.
        /// </summary>
        private bool m_bProcessing;
        /// <summary>
        /// The row ID recorded before a reload, a regrouping, a save (then the next row's ID), an
        /// unmatch, or when the list loses focus; emptied when the window loads.
        /// </summary>
        private string m_strLHSLastSelectedItemIDBeforeRefresh = "";
        /// <summary>
        /// The selection used in place of the grid's while m_bIsWpf is set; GetLHSSelectedItemID
        /// returns it as it stands.
        /// </summary>
        private string m_strSelectedIDForWPF = "";
        /// <summary>
        /// The row ID and status the right-hand pane was last built for; RefreshLHS and the
        /// selection handler compare the list against them to decide whether the pane must be built
        /// again.
        /// </summary>
        private string m_strRHSDisplayedID;
        private string m_strRHSDisplayedStatus;
        /// <summary>
        /// The length of the longest tab list, found once by BuildTabOrder.
        /// </summary>
        private int m_MaxControlsInList;
        /// <summary>
        /// Set by SetFirstTabControl and focused later by DoSelectFirstControl.
        /// </summary>
        private Control m_FirstTabControl;
        /// <summary>
        /// These two flags are what CanCopy and CanPaste report; the handlers near the end of the
        /// file set and clear them.
        /// </summary>
        private bool m_bTextSelected;
        private bool m_bPastableComponentFocused;
        /// <summary>
        /// The payee long name the pane was filled with or last looked up; a PayeeNameChanged event
        /// for the same name does nothing.
        /// </summary>
        private string m_strFilledPayee = "";
        /// <summary>
        /// Every ComboBoxQB that HookAddNew found under this control; DoAddNew saves and puts back
        /// the text of the visible ones around the host's New dialog.
        /// </summary>
        private readonly List<ComboBoxQB> m_ListBoxes = new List<ComboBoxQB>();
        /// <summary>
        /// Set when the user chooses to pay an open bill instead; read and emptied once by
        /// TakeVendorWithOpenBills.
        /// </summary>
        private string m_strVendorWithOpenBills = "";

        public UICtrl_OLBWorkflow(UIMasterContorller masterController, UIDataProvider dataProvider)
        {
            m_MasterController = masterController;
            m_DataProvider = dataProvider;
            InitializeComponent();
            m_ProxyQBOLB = masterController.GetProxy();
            // Every right-hand pane and the Not a Match button start hidden, whatever the designer
            // set.
            foreach (Control pane in new Control[] { m_ctrlRHS_NoItemsOnLHS, m_ctrlManualMatch, m_ctrlTransfer, m_ctrlSimpleTransaction,
                m_ctrlMatchedTransaction, m_ctrlCCPaymentTransaction, m_ctrlBillPaymentTable, m_ctrlDeposit, m_ctrlWelcomePane,
                m_ctrlTransactionOptions, m_BtnNotAMatch })
            {
                pane.Visible = false;
            }
            // These are stored as delegates so they can be handed to BeginInvoke, which takes a
            // Delegate, and run after the current event has finished.
            m_FuncDoSelectFirstControl = DoSelectFirstControl;
            m_FuncShowOLBModePreference = delegate { m_ProxyQBOLB.ShowOLBModePreference(); };
            m_FuncDisplayOpenBillsMessage = DisplayOpenBillsMessage;
            m_FuncSetAccountDataViewAndDisplay = m_ctrlSimpleTransaction.SetAccountDataViewAndDisplay;
            m_FunTabToNextControl = MoveToNextControl;
            m_FuncDoHandleAcceptOrAdd = DoAcceptOrAdd;
            billPaymentGridMouseClicked = DoBillPaymentGridMouseClicked;
            // The lambda reads m_FunTabToNextControl at call time, so the pane follows the field
            // even if it is assigned again later.
            m_ctrlSimpleTransaction.m_FunTabToNextControl = delegate (bool bForward) { m_FunTabToNextControl(bForward); };
            m_ctrlGeneralLinks.RenamingRulesClicked += delegate { m_ProxyQBOLB.RunAliasMgmtUI(); };
            m_ctrlGeneralLinks.TutorialClicked += delegate { m_ProxyQBOLB.OpenQBTutorial(); };
            m_ctrlGeneralLinks.ContactInfoClicked += delegate
            {
                // The bank ID goes to the host in the one-element ref array that every proxy call
                // in this class uses.
                string[] strArray = { m_MasterController.GetBankID() };
                m_ProxyQBOLB.OpenQBContactInfo(ref strArray);
            };
            // Both need the controls that InitializeComponent created; HookAddNew hooks only the
            // combo boxes already in the control tree at this point.
            BuildTabOrder();
            HookAddNew(this);
            // The total lines up with the counts above it, clear of its label as they are; the
            // Show/Hide links keep inside the list's box, whose right edge follows the splitter.
            m_LabelTotalDownloadedTranscationsCount.Width = m_LabelNumberMatched.Width;
            // The split view's Remove button is as tall as the window's other buttons: at 21
            // pixels Mono has no room to draw its text.
            m_ctrlSimpleTransaction.m_BtnRemove.Height = m_BtnFinishLater.Height;
            foreach (LinkLabel link in new[] { m_LinkShowMatched, m_LinkShowRenamed })
            {
                // Placed 40 pixels in from the list's right edge and anchored to the right, so the
                // links keep their distance from that edge as the parent is resized.
                link.Left = m_ctrlDownloadedTransactions.Right - 40;
                link.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the child controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the host's rows, their counts and the bank's logo, restores the layout the user
        /// left, and selects the first row.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The labels, logo and button texts are set before the rows load, so the list's first
            // display already has them.
            m_LabelQBAcctName.Text = m_MasterController.FindQBAccountLongName();
            SetFILogo(m_MasterController.GetFILogoPath());
            // Converts the saved design-unit position back to pixels, rounding to nearest by
            // adding half the divisor: saved 400 with a panel 1250 pixels wide gives (400 × 1250 +
            // 500) / 1000 = 500.
            m_MainSplitContainer.SplitterDistance = (Properties.Settings.Default.DlgMainSplitterDistance * m_PanelMain.Width + DesignWidth / 2) / DesignWidth;
            m_ctrlDownloadedTransactions.SetButton1Text("Add &Multiple");
            m_ctrlDownloadedTransactions.SetButton2Text("&Delete...");
            // Loading, filtering, sorting and restoring layout all move the grid's selection; with
            // the flag up none of those moves reaches the right-hand pane.
            m_bProcessing = true;
            m_ctrlDownloadedTransactions.LoadData(m_DataProvider.GetOLBDataBinding());
            m_ctrlDownloadedTransactions.ConfigureTable(m_DataProvider.GetXMLNodeIteratorDictionaryLHS());
            m_ctrlDownloadedTransactions.ChangeColumnHeaderText(m_MasterController.GetQBAccountType());
            ApplyLHSFilter();
            RestoreLayoutLHS();
            RestoreLayoutRHS();
            // false restores the window's outer size rather than the size of its content.
            RestoreWindowPlacement(this, "DlgMainDialogSize", "DlgMainDialogPosition", false);
            m_bProcessing = false;
            // The counts are taken once the flag is down, after the filter has been applied, so
            // the Show/Hide link texts match the settings in force.
            UpdateDatasetStats();
            // Emptied so no earlier row is remembered when the grid state is restored and the
            // first row selected.
            m_strLHSLastSelectedItemIDBeforeRefresh = "";
            RestoreLHSGridStateWhenHandlingShowHideMatchedOrPrefilledTransactions();
        }

        #region Downloaded rows (LHS)

        /// <summary>
        /// After the host's data changed: the rows again, the selection kept where it can be, and
        /// the right-hand pane shown again when its row went or changed, or when it was cleared for
        /// the host's own form; then once in the view it had.
        /// </summary>
        public void RefreshLHS()
        {
            // In WPF mode the list of this control is not in use, so there is nothing to reload.
            if (m_bIsWpf)
            {
                return;
            }
            m_bProcessing = true;
            // The grid's layout state is saved before LoadData replaces its rows, and the filter
            // is applied again because the new data does not carry it.
            m_ctrlDownloadedTransactions.SaveLayoutState();
            m_ctrlDownloadedTransactions.LoadData(m_DataProvider.GetOLBDataBinding());
            ApplyLHSFilter();
            m_bProcessing = false;
            UpdateDatasetStats();
            RestoreLHSGridStateWhenHandlingShowHideMatchedOrPrefilledTransactions();
            string strID = GetLHSSelectedItemID();
            // The pane is built again when the selected ID differs, when the same row's status
            // changed (an unmatched row now matched, say), or when PreserveViewStateAndDiscardData
            // cleared the pane for the host's form.
            if (strID != m_strRHSDisplayedID || GetLHSSelectedItemValue(UIData.strLHSDataColumnNameStatus) != m_strRHSDisplayedStatus
                || m_bPreserveRHSViewStateWhenUpdating)
            {
                ClearCurrentRHS();
                DisplayRightSideUIForLHSSelectedItem(true);
            }
            // The flag is dropped before the view is restored, so it holds for exactly one
            // refresh, and the restore runs on the pane just rebuilt above.
            if (m_bPreserveRHSViewStateWhenUpdating)
            {
                m_bPreserveRHSViewStateWhenUpdating = false;
                m_MasterController.GetCurrentRHS().RestoreCurrentView();
            }
        }

        /// <summary>
        /// Unmatched rows are always listed; matched and renamed ones as the user chose.
        /// </summary>
        private void ApplyLHSFilter()
        {
            // Builds a row filter of the form Status IN ('unmatched'[, 'matched'][, 'renamed'])
            // from the UIData constants; with both settings off only the unmatched rows stay
            // listed.
            StringBuilder filter = new StringBuilder(UIData.strLHSDataColumnNameStatus + " IN ('" + UIData.strStatusTypeUnmatched + "'");
            if (Properties.Settings.Default.DlgMainLHSShowMatched)
            {
                filter.Append(", '" + UIData.strStatusTypeMatched + "'");
            }
            if (Properties.Settings.Default.DlgMainLHSShowRenamed)
            {
                filter.Append(", '" + UIData.strStatusTypeRenamed + "'");
            }
            m_ctrlDownloadedTransactions.SetFilter(filter.Append(")").ToString());
        }

        private void UpdateDatasetStats()
        {
            // Counts come from the data provider rather than the grid, so rows the filter hides
            // still count.
            int nMatched = m_DataProvider.GetMatchedCount();
            int nUnmatched = m_DataProvider.GetUnmatchedCount();
            int nRenamed = m_DataProvider.GetAutoFilledCount();
            m_LabelNumberMatched.Text = nMatched.ToString();
            m_LabelNumberUnMatched.Text = nUnmatched.ToString();
            m_LabelNumberRenamed.Text = nRenamed.ToString();
            // The total is the sum of the three groups: 3 matched, 5 unmatched and 0 renamed show
            // 8.
            m_LabelTotalDownloadedTranscationsCount.Text = (nMatched + nUnmatched + nRenamed).ToString();
            m_LabelMatched.Visible = m_LabelNumberMatched.Visible = m_LinkShowMatched.Visible = nMatched > 0;
            m_LabelRenamed.Visible = m_LabelNumberRenamed.Visible = m_LinkShowRenamed.Visible = nRenamed > 0;
            // The link offers the opposite of the current setting: Hide while the group is shown,
            // Show while it is hidden.
            m_LinkShowMatched.Text = Properties.Settings.Default.DlgMainLHSShowMatched ? strHideLinkText : strShowLinkText;
            m_LinkShowRenamed.Text = Properties.Settings.Default.DlgMainLHSShowRenamed ? strHideLinkText : strShowLinkText;
        }

        private void OnLHSGridRowSelectionChanged()
        {
            // Ignores selection moves made by the code, those made while a pane is being built,
            // and those that arrive while the control is being torn down.
            if (m_bProcessing || m_InitializingRightHandSide || Disposing || IsDisposed)
            {
                return;
            }
            string strID = GetLHSSelectedItemID();
            // Clicking the row whose pane is already shown leaves the pane and its edits alone.
            if (strID == m_strRHSDisplayedID)
            {
                return;
            }
            // When the user keeps the changes, the grid selection goes back to the row the pane
            // shows, under m_bProcessing so that move does not come back here.
            if (IsRHSDirty() && !DoesUserWantToContinue())
            {
                m_bProcessing = true;
                m_ctrlDownloadedTransactions.SetSelectedRow(m_strRHSDisplayedID);
                m_bProcessing = false;
                return;
            }
            // Recorded before the pane is cleared, so the row is remembered even if building the
            // new pane refreshes the list.
            m_strLHSLastSelectedItemIDBeforeRefresh = strID;
            ClearCurrentRHS();
            DisplayRightSideUIForLHSSelectedItem(true);
        }

        /// <summary>
        /// Shows the pane of the selected row; bReset puts its options back as the user keeps them.
        /// </summary>
        private void DisplayRightSideUIForLHSSelectedItem(bool bReset)
        {
            // With bReset the master controller's show-options state goes back to its default
            // before the new pane is requested.
            if (bReset)
            {
                m_MasterController.SetRHSShowOptionsStateToDefaultState();
            }
            // The ID and status are recorded before the pane is requested, since RefreshLHS and
            // the selection handler compare against them.
            m_strRHSDisplayedID = GetLHSSelectedItemID();
            m_strRHSDisplayedStatus = GetLHSSelectedItemValue(UIData.strLHSDataColumnNameStatus);
            m_MasterController.DisplayRHSForRow(m_strRHSDisplayedID, 0);
        }

        private void ClearCurrentRHS()
        {
            m_MasterController.ClearCurrentRHS();
        }

        public bool IsLHSEmpty()
        {
            // In WPF mode the grid is not used, so emptiness is the sum of the three counts: 0 + 0
            // + 0 means empty.
            if (m_bIsWpf)
            {
                return m_DataProvider.GetMatchedCount() + m_DataProvider.GetUnmatchedCount() + m_DataProvider.GetAutoFilledCount() == 0;
            }
            return m_ctrlDownloadedTransactions.IsEmpty();
        }

        /// <summary>
        /// Selects a row for the WPF workflow, whose own list replaces this one.
        /// </summary>
        public void SelectLHSRow(string strOLBTxnID)
        {
            // The ID is kept in both modes; in WinForms the grid is also moved, with the flag up
            // so the move does not rebuild the pane.
            m_strSelectedIDForWPF = strOLBTxnID;
            if (!m_bIsWpf)
            {
                m_bProcessing = true;
                m_ctrlDownloadedTransactions.SetSelectedRow(strOLBTxnID);
                m_bProcessing = false;
            }
        }

        public string GetLHSSelectedItemID()
        {
            if (m_bIsWpf)
            {
                return m_strSelectedIDForWPF;
            }
            DataGridView grid = m_ctrlDownloadedTransactions.m_DataGridView;
            // Returns "" when no row is selected or the grid has no ID column, for instance before
            // the table is configured.
            if (grid.SelectedRows.Count == 0 || grid.Columns[UIData.GetDownloadedPayeeIDColumnName()] == null)
            {
                return "";
            }
            // A cell whose value is null also yields "", so callers can test Length rather than
            // null.
            object value = grid.SelectedRows[0].Cells[UIData.GetDownloadedPayeeIDColumnName()].Value;
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Reads from the data provider's row for the ID rather than from the grid cell, so columns
        /// the grid does not show are available too.
        /// </summary>
        private string GetLHSSelectedItemValue(string strColumnName)
        {
            string strID = GetLHSSelectedItemID();
            DataRow row = strID.Length == 0 ? null : m_DataProvider.FindRow(strID);
            // No selection or an ID the provider cannot find gives ""; a DBNull cell also becomes
            // "" through ToString.
            return row == null ? "" : row[strColumnName].ToString();
        }

        /// <summary>
        /// Each of these returns "" when no row is selected or the row is not found.
        /// </summary>
        public string GetLHSSelectedItemDate() { return GetLHSSelectedItemValue(UIData.GetDownloadedPayeeDateColumnName()); }
        public string GetLHSSelectedItemDescription() { return GetLHSSelectedItemValue(UIData.GetDownloadedPayeeDescriptionColumnName()); }
        public string GetLHSSelectedItemPayee() { return GetLHSSelectedItemValue(UIData.GetDownloadedPayeeNameColumnName()); }
        public string GetLHSSelectedItemMemo() { return GetLHSSelectedItemValue(UIData.GetDownloadedMemoColumnName()); }
        public string GetLHSSelectedItemNumber() { return GetLHSSelectedItemValue(UIData.GetDownloadedPayeeNumberColumnName()); }
        public string GetLHSSelectedItemPayment() { return GetLHSSelectedItemValue(UIData.strLHSDataColumnNamePayment); }
        public string GetLHSSelectedItemDeposit() { return GetLHSSelectedItemValue(UIData.strLHSDataColumnNameDeposit); }
        public string GetLHSSelectedItemQBLongName() { return GetLHSSelectedItemValue(UIData.strLHSDataColumnNameQBLongName); }
        public string GetLHSSelectedItemMatchingAccount() { return GetLHSSelectedItemValue(UIData.strMatchingAccountByRules); }

        private void ToggleShowLHSGroup(bool bMatched)
        {
            // The selection is recorded before the filter adds or removes rows, since regrouping
            // can move or drop the selected row.
            m_strLHSLastSelectedItemIDBeforeRefresh = GetLHSSelectedItemID();
            if (bMatched)
            {
                Properties.Settings.Default.DlgMainLHSShowMatched = !Properties.Settings.Default.DlgMainLHSShowMatched;
            }
            else
            {
                Properties.Settings.Default.DlgMainLHSShowRenamed = !Properties.Settings.Default.DlgMainLHSShowRenamed;
            }
            // The filter is applied under the flag so the rows appearing or vanishing do not
            // rebuild the pane, and the counts are redrawn afterwards so the link text flips
            // between Show and Hide.
            m_bProcessing = true;
            ApplyLHSFilter();
            m_bProcessing = false;
            UpdateDatasetStats();
            RestoreLHSGridStateWhenHandlingShowHideMatchedOrPrefilledTransactions();
        }

        private void MatchedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToggleShowLHSGroup(true);
        }

        private void PreFillLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToggleShowLHSGroup(false);
        }

        /// <summary>
        /// Alt+S: shows the renamed rows, or else the matched ones, whichever is hidden.
        /// </summary>
        private void DoShowRenamedOrMatched()
        {
            // Renamed rows are tried first, matched rows second; a group whose link is hidden
            // because it has no rows is passed over, and when both are shown or empty the key does
            // nothing.
            if (!Properties.Settings.Default.DlgMainLHSShowRenamed && m_LinkShowRenamed.Visible)
            {
                ToggleShowLHSGroup(false);
            }
            else if (!Properties.Settings.Default.DlgMainLHSShowMatched && m_LinkShowMatched.Visible)
            {
                ToggleShowLHSGroup(true);
            }
        }

        /// <summary>
        /// Alt+I: hides the matched rows, or else the renamed ones, whichever is shown.
        /// </summary>
        private void DoHideMatchedOrRenamed()
        {
            // The reverse order of Alt+S: matched rows are hidden first, renamed rows second.
            if (Properties.Settings.Default.DlgMainLHSShowMatched && m_LinkShowMatched.Visible)
            {
                ToggleShowLHSGroup(true);
            }
            else if (Properties.Settings.Default.DlgMainLHSShowRenamed && m_LinkShowRenamed.Visible)
            {
                ToggleShowLHSGroup(false);
            }
        }

        private void m_LinkShowMatched_MouseHover(object sender, EventArgs e)
        {
            m_ToolTipMatchedTxnLink.SetToolTip(m_LinkShowMatched, "Show or hide the downloaded transactions matched to register transactions");
        }

        private void m_LinkShowRenamed_MouseHover(object sender, EventArgs e)
        {
            m_ToolTipRenamedTxnLink.SetToolTip(m_LinkShowRenamed, "Show or hide the downloaded transactions your renaming rules changed");
        }

        private void m_ctrlDownloadedTransactions_Enter(object sender, EventArgs e)
        {
            UpdateCurrentControlForTabbing(m_ctrlDownloadedTransactions);
        }

        /// <summary>
        /// Leaving the list records its selection, so the row can be found again if the data is
        /// refreshed while focus is elsewhere.
        /// </summary>
        private void m_ctrlDownloadedTransactions_Leave(object sender, EventArgs e)
        {
            m_strLHSLastSelectedItemIDBeforeRefresh = GetLHSSelectedItemID();
        }

        #endregion

        #region Right-hand pane: what the panes ask

        public void SetAcceptAdd2QBButtonText(string strText)
        {
            m_BtnAcceptAddToQB.Text = strText;
            // The button is enabled here as well, since DoForceAcceptOrAdd saves only when it is
            // both visible and enabled.
            m_BtnAcceptAddToQB.Enabled = true;
        }

        public void SetRightSideTitleLabelText(string strText)
        {
            m_LabelRightSideTitle.Text = strText;
        }

        public void SetRHSShowOptionState(bool bShown, int nSelection)
        {
            m_MasterController.SetRHSShowOptionState(bShown, nSelection);
        }

        public bool IsRHSShowOptionsInDefaultState()
        {
            return m_MasterController.IsRHSShowOptionsInDefaultState();
        }

        public void HideShowOptions()
        {
            m_ctrlTransactionOptions.Hide();
            // The link text is reset to its Show text along with hiding the options.
            m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
        }

        public bool GetNonPrintableCharactersDetected()
        {
            return m_MasterController.GetNonPrintableCharactersDetected();
        }

        public System.Data.DataView GetOLBAccountAssociationView(string strPayeeName)
        {
            return m_MasterController.GetOLBAccountAssociationView(strPayeeName);
        }

        public string GetAccountAssociationText(string strPayeeName, ref string strAccountAssociationText)
        {
            return m_MasterController.GetAccountAssociationText(strPayeeName, ref strAccountAssociationText);
        }

        public DataTable GetHostTable(string strCommand, string strRequest)
        {
            return m_MasterController.GetHostTable(strCommand, strRequest);
        }

        public string GetOLBAccountType() { return m_MasterController.GetQBAccountType(); }

        public bool UseClasses() { return m_DataProvider.IsUseClassTrackingPreferenceOn(); }
        public bool IsRequireAccountsPreferenceOn() { return IsAccountRequired(); }
        public bool IsRetainedEarningsWarningPreferenceOn() { return m_DataProvider.IsPreferenceOn("RetainedEarningsWarning"); }
        public bool IsPressingEnterMovesBetweenFieldsPreferenceOn() { return m_DataProvider.IsPreferenceOn("EnterMovesBetweenFields"); }

        /// <summary>
        /// The pane's first input takes focus once the pane shows, unless the user is in the list.
        /// </summary>
        public void SetFirstTabControl(Control ctrl)
        {
            // The control is always stored; the focus change is posted with BeginInvoke only once
            // the handle exists, so it runs after the pane has finished showing.
            m_FirstTabControl = ctrl;
            if (IsHandleCreated)
            {
                BeginInvoke(m_FuncDoSelectFirstControl);
            }
        }

        private void DoSelectFirstControl()
        {
            // CanFocus is false for a hidden or disabled control; focus is also left alone while
            // the user is working in the downloaded list, so moving through rows keeps the
            // keyboard there.
            if (m_FirstTabControl != null && m_FirstTabControl.CanFocus && !m_ctrlDownloadedTransactions.ContainsFocus)
            {
                m_FirstTabControl.Focus();
                UpdateCurrentControlForTabbing(m_FirstTabControl);
            }
        }

        public void ShowSimpleTransactionDetails()
        {
            m_ctrlSimpleTransaction.ShowDetailsGrid();
            // The buttons are moved after the grid is shown or hidden, since the pane's height
            // changes with it.
            MoveRHSButtons();
        }

        private void HideSimpleTransactionDetails()
        {
            m_ctrlSimpleTransaction.HideDetailsGrid();
            MoveRHSButtons();
        }

        /// <summary>
        /// The pane's transaction as it would be saved, to see whether the user changed it.
        /// </summary>
        private TransactionInfo GetCurrentTransactionInfo()
        {
            // Only a pane that is an ITransaction has a transaction to compare; others give null,
            // which IsRHSDirty treats as unchanged.
            ITransaction transaction = m_MasterController.GetCurrentRHS() as ITransaction;
            if (transaction == null)
            {
                return null;
            }
            try
            {
                // Empty renaming data is passed so the result depends only on what the pane holds;
                // a pane whose fields cannot be turned into a transaction also gives null.
                return TransactionCreator.CreateTransactionInfo(transaction, m_strRHSDisplayedID ?? "", new RenamingRulesData("", "", ""));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void CaptureInitialTransactionInfo()
        {
            // Called once a pane is filled: the payee recorded here keeps PayeeNameChanged from
            // looking up the same name again, and the transaction becomes the baseline for
            // IsRHSDirty.
            m_strFilledPayee = m_ctrlSimpleTransaction.GetSelectedPayeeLongName();
            m_InitialTransactionInfo = GetCurrentTransactionInfo();
        }

        private bool IsRHSDirty()
        {
            // The current transaction is also stored in m_CurrentTransactionInfo; with either side
            // null, for example after a save or an unmatch has set the baseline to null, the pane
            // counts as unchanged and no prompt appears.
            m_CurrentTransactionInfo = GetCurrentTransactionInfo();
            return m_InitialTransactionInfo != null && m_CurrentTransactionInfo != null && !m_InitialTransactionInfo.IsEqual(m_CurrentTransactionInfo);
        }

        private bool DoesUserWantToContinue()
        {
            // Yes means discard; any other answer keeps the user where they were.
            return DialogResult.Yes == MessageBox.Show("You have changed this transaction. Do you want to discard your changes?",
                "Discard Changes", MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Before the transaction opens in the host's own form: the user confirms that what was
        /// entered here goes, each time when it was changed, else once a session.
        /// </summary>
        public bool HandleRHSDirtyStateForEdit(string strMessage)
        {
            // With no change and no one-time message due, the edit goes ahead without asking;
            // otherwise the caller's message is shown and only Yes continues.
            if (!IsRHSDirty() && !m_MasterController.IsOneTimeMessageDue())
            {
                return true;
            }
            return DialogResult.Yes == MessageBox.Show(strMessage, "Edit Transaction", MessageBoxButtons.YesNo);
        }

        public void PreserveViewStateAndDiscardData()
        {
            // The pane's view is saved, its data cleared, and a new baseline taken from the
            // cleared pane so it does not count as changed; the flag then makes the next
            // RefreshLHS rebuild the pane and restore this view.
            IRightHandSideUI pane = m_MasterController.GetCurrentRHS();
            pane.SaveCurrentView();
            pane.Clear();
            m_InitialTransactionInfo = GetCurrentTransactionInfo();
            m_bPreserveRHSViewStateWhenUpdating = true;
        }

        public void EditTransactionUsingQBForm(string strPaneType, string strTransactionXML)
        {
            // The transaction XML is wrapped in an EditTransaction element whose Pane attribute
            // carries the pane type as given.
            string[] strArray = { "<EditTransaction Pane=\"" + strPaneType + "\">" + strTransactionXML + "</EditTransaction>" };
            ProxyQBOLB.ExecuteQBCommand("OpenPrefilledQBForm", ref strArray);
        }

        /// <summary>
        /// The checks every pane's transaction passes before it is saved: its accounts and names
        /// are in the host's lists, and no line goes back to the online banking account itself.
        /// </summary>
        public bool ValidateTransactionInfo()
        {
            // A pane with no transaction to check passes.
            TransactionInfo info = GetCurrentTransactionInfo();
            if (info == null)
            {
                return true;
            }
            DataTable accounts = m_DataProvider.GetQBAccounts();
            DataTable names = m_DataProvider.GetQBNames();
            // The account's own name is encoded the same way IsInList encodes list entries, so the
            // comparisons are between like strings.
            string strThisAccount = OLBUIUtility.SpecialXMLencode(GetOLBAccountLongName());
            foreach (TransactionTargetInfo target in info.listTransactionTargetInfo)
            {
                // Any target line posted to the online banking account itself is refused, naming
                // that account in the message.
                if (target.strAccount.Length > 0 && target.strAccount == strThisAccount)
                {
                    MessageBox.Show(Resource.StrAddMultipleValidateAccountCantUseThisAccount.Replace("[AccountName]", GetOLBAccountLongName()),
                        Resource.StrAddMultipleValidateAccountTitle);
                    return false;
                }
                // When either name is missing, the message names the account if the account is
                // missing, otherwise the name; HtmlDecode turns the encoded text back into what
                // the user typed.
                if (!IsInList(accounts, target.strAccount) || !IsInList(names, target.strName))
                {
                    MessageBox.Show("\"" + System.Web.HttpUtility.HtmlDecode(IsInList(accounts, target.strAccount) ? target.strName : target.strAccount)
                        + "\" is not in the list. Choose an entry of the list, or add it first.", "Not Found");
                    return false;
                }
            }
            // The transaction's own payee is checked last, against the names list only.
            if (!IsInList(names, info.transactionSrcInfo.strName))
            {
                MessageBox.Show("\"" + System.Web.HttpUtility.HtmlDecode(info.transactionSrcInfo.strName) + "\" is not in the name list. Choose a name of the list, or add it first.", "Not Found");
                return false;
            }
            return true;
        }

        private static bool IsInList(DataTable list, string strEncodedLongName)
        {
            // A missing list, an empty name and the -split- entry all pass, so optional fields and
            // split lines are not refused.
            if (list == null || strEncodedLongName.Length == 0 || strEncodedLongName == "-split-")
            {
                return true;
            }
            foreach (DataRow row in list.Rows)
            {
                // Each list row's LongName is encoded before comparing, since the names passed in
                // are already encoded.
                if (OLBUIUtility.SpecialXMLencode(row["LongName"].ToString()) == strEncodedLongName)
                {
                    return true;
                }
            }
            return false;
        }

        private RenamingRulesData GetRenamingRulesData()
        {
            ITransaction transaction = m_MasterController.GetCurrentRHS() as ITransaction;
            // The downloaded payee, the name chosen in the pane and the memo are encoded the same
            // way; without an ITransaction pane the chosen name is empty.
            return new RenamingRulesData(OLBUIUtility.SpecialXMLencode(GetLHSSelectedItemPayee()),
                OLBUIUtility.SpecialXMLencode(transaction == null ? "" : transaction.GetName()),
                OLBUIUtility.SpecialXMLencode(GetLHSSelectedItemMemo()));
        }

        #endregion

        #region Commands to the host

        /// <summary>
        /// A command the host refused: a change by another user is told as such (and the data
        /// refreshed when the record changed or went), anything else by the host's own text.
        /// </summary>
        private void ReportProxyError()
        {
            // A null error becomes "" so the checks below are safe.
            string strError = m_MasterController.GetLastProxyError() ?? "";
            AcceptMatch acceptMatch = new AcceptMatch();
            // Only text containing a colon is offered to AcceptMatch's multi-user test; that class
            // then gives the message and says whether the data must be reloaded.
            if (strError.Contains(":") && acceptMatch.IsMultiUserError(strError))
            {
                MessageBox.Show(acceptMatch.GetDisplayMessage(strError), "Online Banking");
                if (acceptMatch.ShouldDataBeRefreshed(strError))
                {
                    m_MasterController.DoForceDataGridRefresh("");
                }
                return;
            }
            MessageBox.Show(strError, "Online Banking");
        }

        /// <summary>
        /// Sends the host one command with its string; a refusal is reported.
        /// </summary>
        private bool RunHostCommand(ProxyCommand command, string strRequest)
        {
            // The host receives the request in a one-element array passed by ref; a false result
            // is reported to the user here, and the caller receives it as well.
            string[] strArray = { strRequest };
            bool bDone = command(ref strArray);
            if (!bDone)
            {
                ReportProxyError();
            }
            return bDone;
        }

        public bool CreateQBTransaction(string strOLBTxnID, string strTransactionXML, RenamingRulesData renamingRulesData)
        {
            // The transaction XML is the only part of the request sent to the host.
            return RunHostCommand(m_ProxyQBOLB.CreateQBTransaction, strTransactionXML);
        }

        public bool UpdateQBTransaction(string strTransactionXML)
        {
            return RunHostCommand(m_ProxyQBOLB.UpdateTransaction, strTransactionXML);
        }

        public bool AcceptMatch(string strOLBTxnID)
        {
            return RunHostCommand(m_ProxyQBOLB.AcceptMatch, strOLBTxnID);
        }

        public bool AcceptManualMatch(string strManualMatchXML)
        {
            return RunHostCommand(m_ProxyQBOLB.AcceptManualMatch, strManualMatchXML);
        }

        public bool DeleteQBTransactions(string strOLBIDsXML)
        {
            return RunHostCommand(m_ProxyQBOLB.DeleteQBTransactions, strOLBIDsXML);
        }

        private void HookAddNew(Control parent)
        {
            // Walks the whole tree depth first, descending into each combo box's own children as
            // well.
            foreach (Control child in parent.Controls)
            {
                ComboBoxQB comboBox = child as ComboBoxQB;
                if (comboBox != null)
                {
                    m_ListBoxes.Add(comboBox);
                    // The Add new handling is posted with BeginInvoke, so it runs after the combo
                    // box has finished its own event.
                    comboBox.AddNewChosen += delegate { BeginInvoke(new MethodInvoker(delegate { DoAddNew(comboBox); })); };
                }
                HookAddNew(child);
            }
        }

        /// <summary>
        /// "Add new" chosen in a list box of a pane: the host asks for the entry in its New dialog
        /// (a vendor or an expense account first, a customer or an income account for money in),
        /// adds it to its list and tells the window, which binds the panes again; the boxes shown
        /// then keep what they held and the chosen one takes the new entry, or stays empty when
        /// the user cancelled.
        /// </summary>
        private void DoAddNew(ComboBoxQB comboBox)
        {
            // The table name behind the box picks the host command: Account and Class have their
            // own, any other list goes to the names command.
            string strList = ((DataTable)comboBox.DataSource).TableName;
            // A row with a deposit amount is money in.
            bool bMoneyIn = GetLHSSelectedItemDeposit().Length > 0;
            Dictionary<ComboBoxQB, string> texts = new Dictionary<ComboBoxQB, string>();
            // The text of every other visible box is taken before the host call and set back after
            // it, so what the user entered elsewhere survives the panes being bound again.
            foreach (ComboBoxQB box in m_ListBoxes)
            {
                if (box.Visible && box != comboBox)
                {
                    texts[box] = box.GetFormattedText();
                }
            }
            // The type sent is Income or Expense for the account list and Customer or Vendor for
            // any other: an account on a deposit row asks for Income, a name on a payment row asks
            // for Vendor.
            string[] strArray = { "<AddNew><Type>" + (strList == "Account" ? (bMoneyIn ? "Income" : "Expense") : bMoneyIn ? "Customer" : "Vendor") + "</Type></AddNew>" };
            bool bAdded = strList == "Account" ? m_ProxyQBOLB.RunQBAddNewQBAccount(ref strArray)
                : strList == "Class" ? m_ProxyQBOLB.RunQBAddNewQBClass(ref strArray) : m_ProxyQBOLB.RunQBAddNewQBName(ref strArray);
            // On success the new entry is read from the array the host wrote back; on cancel the
            // chosen box is set to "" rather than keeping Add new.
            texts[comboBox] = bAdded ? strArray[0] : "";
            foreach (KeyValuePair<ComboBoxQB, string> text in texts)
            {
                OLBUIUtility.SetComboBoxValue(text.Key, text.Value);
            }
        }

        /// <summary>
        /// The register transaction the host matched to a downloaded row.
        /// </summary>
        public bool GetQBData(string strOLBTxnID, MatchedTxn matchedTxn)
        {
            // The same array carries the ID to the host and the XML of the register transaction
            // back.
            string[] strArray = { strOLBTxnID };
            if (!m_ProxyQBOLB.GetQBData(ref strArray))
            {
                return false;
            }
            // An element missing from the XML leaves its field null, through the explicit string
            // conversion of XElement.
            XElement data = XElement.Parse(strArray[0]);
            matchedTxn.Date = (string)data.Element("Date");
            matchedTxn.Number = (string)data.Element("Number");
            matchedTxn.Name = (string)data.Element("Name");
            matchedTxn.LongName = (string)data.Element("LongName");
            matchedTxn.PaymentAmount = (string)data.Element("PaymentAmount");
            matchedTxn.DepositAmount = (string)data.Element("DepositAmount");
            matchedTxn.Account = (string)data.Element("Account");
            matchedTxn.AccountLongName = (string)data.Element("AccountLongName");
            matchedTxn.Memo = (string)data.Element("Memo");
            matchedTxn.TransactionType = (string)data.Element("TransactionType");
            return true;
        }

        private void AcceptAdd2QBButton_Click(object sender, EventArgs e)
        {
            DoForceAcceptOrAdd();
        }

        /// <summary>
        /// Enter: moves to the next field when the preference says so, else adds.
        /// </summary>
        private void DoAcceptOrAdd()
        {
            // With the Enter-moves-between-fields preference on, Enter moves forward and never
            // saves.
            if (IsPressingEnterMovesBetweenFieldsPreferenceOn())
            {
                MoveToNextControl(true);
                return;
            }
            DoForceAcceptOrAdd();
        }

        private void DoForceAcceptOrAdd()
        {
            // Keys save only when the button is on screen and enabled, so a pane whose button is
            // hidden or disabled cannot be saved from the keyboard.
            if (m_BtnAcceptAddToQB.Visible && m_BtnAcceptAddToQB.Enabled)
            {
                DoSaveCurrentRHS();
            }
        }

        /// <summary>
        /// Alt+C completes the row: confirms the match or adds the transaction.
        /// </summary>
        private void DoAutoCompleted()
        {
            // Does the same as clicking the Accept/Add button.
            DoForceAcceptOrAdd();
        }

        /// <summary>
        /// Saves the pane shown for its row; after the host took it, the next row is selected.
        /// </summary>
        public bool DoSaveCurrentRHS()
        {
            IRightHandSideUI pane = m_MasterController.GetCurrentRHS();
            string strID = GetLHSSelectedItemID();
            // Fails without a pane, without a selected row, or when the pane's own checks refuse
            // the save.
            if (pane == null || strID.Length == 0 || !pane.ValidationBeforeSave())
            {
                return false;
            }
            // The next row is found before Save, while the saved row is still in the list; in WPF
            // mode there is no list here, so none is recorded.
            string strNextID = m_bIsWpf ? "" : m_ctrlDownloadedTransactions.FindOLBTxnIDForNextRow(strID);
            if (!pane.Save(strID, GetRenamingRulesData()))
            {
                return false;
            }
            // The baseline is dropped so the refresh that follows finds nothing changed, and the
            // next row's ID is recorded as the selection to aim for.
            m_bTransactionAdded = true;
            m_InitialTransactionInfo = null;
            m_strLHSLastSelectedItemIDBeforeRefresh = strNextID;
            m_MasterController.DoForceDataGridRefresh(UIData.strYes);
            return true;
        }

        private void NotAMatchButton_Click(object sender, EventArgs e)
        {
            DoUnMatch();
        }

        private void DoUnMatch()
        {
            // Acts only while the Not a Match button shows and the current pane is the matched
            // one.
            if (m_BtnNotAMatch.Visible && m_MasterController.GetCurrentRHS() is MatchedTransactionUI)
            {
                m_strLHSLastSelectedItemIDBeforeRefresh = GetLHSSelectedItemID();
                // Emptying the status means the next RefreshLHS sees a status different from the
                // one shown and rebuilds the pane for the same row; the baseline is dropped so no
                // discard prompt interrupts.
                m_strRHSDisplayedStatus = "";
                m_InitialTransactionInfo = null;
                m_MasterController.UnMatch(m_strLHSLastSelectedItemIDBeforeRefresh);
            }
        }

        /// <summary>
        /// Alt+N: Not a Match on a matched row, else opens or closes the other options.
        /// </summary>
        private void Do_ShowHideOtherOptions_Or_NotAMatchBtn()
        {
            // Not a Match takes precedence; the options link is used only when that button is
            // hidden.
            if (m_BtnNotAMatch.Visible)
            {
                DoUnMatch();
            }
            else if (m_LinkShowOptions.Visible)
            {
                ShowOptionsLink_LinkClicked(m_LinkShowOptions, null);
            }
        }

        private void ShowOptionsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the options, and the setting then stores the state after the toggle.
            if (m_MasterController.IsOptionsShown())
            {
                m_MasterController.SetOptionsToHidden();
            }
            else
            {
                m_MasterController.DisplayShowOptions();
            }
            Properties.Settings.Default.DlgMainRHSShowOptions = m_MasterController.IsOptionsShown();
        }

        private void LinkShowOptions_MouseHover(object sender, EventArgs e)
        {
            m_ToolTipUICtrl.SetToolTip(m_LinkShowOptions, "Other ways to record this downloaded transaction");
        }

        private void ChangeOLBMode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Posted, so the preference dialog opens after the link's click has finished.
            BeginInvoke(m_FuncShowOLBModePreference);
        }

        /// <summary>
        /// Edit menu: opens the pane's transaction in the host's own form.
        /// </summary>
        private void DoLaunchPrefilledQBForm()
        {
            IRightHandSideUI pane = m_MasterController.GetCurrentRHS();
            // An empty Edit menu title means the pane offers no edit in the host's form, and
            // nothing opens.
            if (pane != null && pane.GetEditMenuTitle().Length > 0)
            {
                pane.Edit(GetLHSSelectedItemID(), GetRenamingRulesData());
            }
        }

        private void DoRemoveRowFromGrid()
        {
            // The split grid's line is removed only while its details are shown; otherwise a
            // visible deposit pane removes its current line, and with neither nothing happens.
            if (m_ctrlSimpleTransaction.Visible && m_ctrlSimpleTransaction.IsDetailedViewShown())
            {
                m_ctrlSimpleTransaction.DoRemoveRowFromExpenseGrid();
            }
            else if (m_ctrlDeposit.Visible)
            {
                m_ctrlDeposit.RemoveCurrentLine();
            }
        }

        private void DoAcceptMultiple()
        {
            // The flag follows whether the host's Add Multiple opened; DoCloseQBFormAddMultiple
            // lowers it.
            m_bIsAddMultipleRunning = m_ProxyQBOLB.RunAddMultipleUI();
        }

        /// <summary>
        /// Alt+M: Add Multiple.
        /// </summary>
        private void DoAcceptAll()
        {
            DoAcceptMultiple();
        }

        public void RegisterAddMultiple(UICtrl_AddMultiple addMultiple)
        {
            // ProcessAddMultipleTransactions reads the ticked rows from the control registered
            // here, so registration must come first.
            m_UICtrl_AddMultiple = addMultiple;
        }

        /// <summary>
        /// Add Multiple's Add Selected: the ticked matched rows are accepted, the ticked unmatched
        /// and renamed rows created as transactions.
        /// </summary>
        public bool ProcessAddMultipleTransactions()
        {
            // Matched rows and new rows go to the host as two separate commands; a refusal of the
            // first does not stop the second, and each refusal is reported.
            AddMultiple addMultiple = new AddMultiple();
            bool bChanged = false;
            DataGridViewRowCollection matched = m_UICtrl_AddMultiple.GetCheckedMatchedRows();
            if (matched.Count > 0)
            {
                // The result is true when either command succeeded: the matches accepted but the
                // creation refused still gives true, along with the error message.
                bChanged |= RunHostCommand(m_ProxyQBOLB.AcceptMultipleMatches, addMultiple.ProcessMatchedTransactions(matched));
            }
            DataGridViewRowCollection unmatched = m_UICtrl_AddMultiple.GetCheckedUnmatchedRows();
            if (unmatched.Count > 0)
            {
                bChanged |= RunHostCommand(m_ProxyQBOLB.CreateMultipleTransactionsAddMultiple,
                    addMultiple.CreateXMLforMutlipleUnmatchedTransactions(unmatched, m_DataProvider, m_MasterController.GetQBAccountType()));
            }
            return bChanged;
        }

        public void DoCloseQBFormAddMultiple(string strRefreshYes)
        {
            // The flag is lowered and the dialog's form closed before the reference is dropped;
            // the data is reloaded only when the host says Yes.
            m_bIsAddMultipleRunning = false;
            if (m_UICtrl_AddMultiple != null && m_UICtrl_AddMultiple.ParentForm != null)
            {
                m_UICtrl_AddMultiple.ParentForm.Close();
            }
            m_UICtrl_AddMultiple = null;
            if (strRefreshYes == UIData.strYes)
            {
                m_MasterController.DoForceDataGridRefresh(strRefreshYes);
            }
        }

        /// <summary>
        /// Delete: the user ticks the downloaded rows to take off the list for good.
        /// </summary>
        private void DoOpenDeleteMultipleDialog()
        {
            // The dialog is built in code; the using block disposes the form and the controls
            // added to it.
            using (Form dialog = new Form())
            {
                dialog.Text = "Select Items to Delete";
                dialog.ClientSize = new Size(460, 320);
                dialog.StartPosition = FormStartPosition.CenterParent;
                CheckedListBox list = new CheckedListBox { Location = new Point(8, 8), Size = new Size(444, 266), CheckOnClick = true };
                // Rows come from the unfiltered binding, so matched and renamed rows hidden from
                // the list can be deleted too.
                foreach (DataRowView row in (DataView)m_DataProvider.GetOLBDataUnFilteredBinding().List)
                {
                    list.Items.Add(new DeleteItem(row.Row));
                }
                Button delete = new Button { Text = "&Delete", DialogResult = DialogResult.OK, Location = new Point(292, 284) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(374, 284) };
                dialog.Controls.AddRange(new Control[] { list, delete, cancel });
                dialog.AcceptButton = delete;
                dialog.CancelButton = cancel;
                // Cancel, or Delete with nothing ticked, sends nothing.
                if (dialog.ShowDialog(this) != DialogResult.OK || list.CheckedItems.Count == 0)
                {
                    return;
                }
                // The XML is the tag class's header, one OLBData element with an encoded ID for
                // each ticked row, then the footer.
                OLBIDsXMLTags tags = new OLBIDsXMLTags();
                StringBuilder xml = new StringBuilder(tags.GetHeaderTag());
                foreach (DeleteItem item in list.CheckedItems)
                {
                    xml.Append(tags.GetBeginOLBDataTag()).Append(tags.GetBeginIDTag()).Append(OLBUIUtility.SpecialXMLencode(item.ID))
                       .Append(tags.GetEndIDTag()).Append(tags.GetEndOLBDataTag());
                }
                // The list is reloaded only when the host accepted the deletion.
                if (DeleteQBTransactions(xml.Append(tags.GetFooterTag()).ToString()))
                {
                    m_MasterController.DoForceDataGridRefresh(UIData.strYes);
                }
            }
        }

        /// <summary>
        /// One downloaded row as a checked-list entry: its ID for the request, its date,
        /// description and amount as the text shown.
        /// </summary>
        private class DeleteItem
        {
            private readonly string m_strText;

            public DeleteItem(DataRow row)
            {
                ID = row[UIData.GetDownloadedPayeeIDColumnName()].ToString();
                string strAmount = row[UIData.strLHSDataColumnNamePayment].ToString();
                // A payment shows with a leading minus and a deposit as it is: a payment of 12.50
                // reads date, description, -12.50.
                m_strText = row[UIData.GetDownloadedPayeeDateColumnName()] + "  " + row[UIData.GetDownloadedPayeeDescriptionColumnName()] + "  "
                    + (strAmount.Length > 0 ? "-" + strAmount : row[UIData.strLHSDataColumnNameDeposit].ToString());
            }

            public string ID { get; private set; }

            /// <summary>
            /// CheckedListBox draws each item from ToString.
            /// </summary>
            public override string ToString()
            {
                return m_strText;
            }
        }

        /// <summary>
        /// Alt+D: Delete.
        /// </summary>
        private void DoSelectItemsToDelete()
        {
            DoOpenDeleteMultipleDialog();
        }

        private void BtnClickFinishLater(object sender, EventArgs e)
        {
            DoProcesFinishLaterButtonClick();
        }

        /// <summary>
        /// Finish Later: asks whether to confirm the matched rows and save the renamed ones, does
        /// so on Yes, and closes on Yes or No.
        /// </summary>
        private void DoProcesFinishLaterButtonClick()
        {
            // With no message there is nothing to confirm and the window closes at once.
            FinishLater finishLater = new FinishLater();
            string strMessage = finishLater.GetMessageToDisplay(m_DataProvider);
            if (strMessage.Length > 0)
            {
                // Cancel keeps the window open; No closes it without saving anything.
                DialogResult answer = MessageBox.Show(strMessage, Resource.StrTitleSaveAndClose, MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Cancel)
                {
                    return;
                }
                if (answer == DialogResult.Yes)
                {
                    UIData uiData = new UIData();
                    // Matched rows are accepted first and the renamed rows created second; a
                    // refusal of either is reported and keeps the window open, though matches
                    // already accepted stay accepted.
                    string strMatched = finishLater.ProcessMatchedTransactions(m_DataProvider, uiData);
                    if (strMatched.Length > 0 && !RunHostCommand(m_ProxyQBOLB.AcceptMultipleMatches, strMatched))
                    {
                        return;
                    }
                    string strPrefilled = finishLater.ProcessPrefilledTransactions(m_MasterController, m_DataProvider, uiData, m_MasterController.GetQBAccountType());
                    if (strPrefilled.Length > 0 && !RunHostCommand(m_ProxyQBOLB.CreateMultipleTransactions, strPrefilled))
                    {
                        return;
                    }
                }
            }
            CloseWorkflow();
        }

        /// <summary>
        /// Escape: leaves the window as Finish Later does, after the user agreed to drop a change.
        /// </summary>
        private void DoCloseOLBWorkflowDialog()
        {
            // A changed pane asks first; keeping the changes leaves the window open.
            if (IsRHSDirty() && !DoesUserWantToContinue())
            {
                return;
            }
            DoProcesFinishLaterButtonClick();
        }

        private void CloseWorkflow()
        {
            // The layout is saved before the host is told the window is closing.
            SaveLayout();
            m_ProxyQBOLB.OnClosing();
        }

        #endregion

        #region Layout

        private void RestoreLayoutLHS()
        {
            DataGridViewCustomSort grid = m_ctrlDownloadedTransactions.m_DataGridView;
            // The saved numbers are fill weights, not pixels, and they pair with the column names
            // below by position, so both arrays must keep the same order.
            int[] widths =
            {
                Properties.Settings.Default.DlgMainLHSGridColumnSizesDate, Properties.Settings.Default.DlgMainLHSGridColumnSizesStatus,
                Properties.Settings.Default.DlgMainLHSGridColumnSizesNumber, Properties.Settings.Default.DlgMainLHSGridColumnSizesDescription,
                Properties.Settings.Default.DlgMainLHSGridColumnSizesPayment, Properties.Settings.Default.DlgMainLHSGridColumnSizesDeposit,
            };
            string[] columns =
            {
                UIData.GetDownloadedPayeeDateColumnName(), UIData.strLHSDataColumnNameStatus, UIData.GetDownloadedPayeeNumberColumnName(),
                UIData.GetDownloadedPayeeDescriptionColumnName(), UIData.strLHSDataColumnNamePayment, UIData.strLHSDataColumnNameDeposit,
            };
            for (int i = 0; i < columns.Length; i++)
            {
                // A column the grid does not have is passed over.
                if (grid.Columns[columns[i]] != null)
                {
                    grid.Columns[columns[i]].FillWeight = widths[i];
                }
            }
            OLBUIUtility.RefreshColumnFill(grid);
            DataGridViewColumn sortColumn = grid.Columns[Properties.Settings.Default.DlgMainLHSGridSortedColumn];
            // The saved sort is applied only with more than one row, after which the grid's layout
            // state is saved again to include it.
            if (sortColumn != null && grid.Rows.Count > 1)
            {
                grid.Sort(sortColumn, Properties.Settings.Default.DlgMainLHSGridSortOrder);
                m_ctrlDownloadedTransactions.SaveLayoutState();
            }
        }

        /// <summary>
        /// The right-hand grids' column widths and sorts as the user left them; a grid sorts its
        /// rows again each time they are loaded.
        /// </summary>
        private void RestoreLayoutRHS()
        {
            // The deposit list and the split grid have no sort setting, so only their widths are
            // restored.
            Properties.Settings settings = Properties.Settings.Default;
            RestoreGridLayout(m_ctrlBillPaymentTable.m_DataGridView, settings.DlgMainRHSBillPaymentTableGridColumnSizes,
                "DlgMainRHSBillPaymentTableGridSortedColumn", settings.DlgMainRHSBillPaymentTableGridSortOrder);
            RestoreGridLayout(m_ctrlManualMatch.m_DataGridView, settings.DlgMainRHSManualMatchGridColumnSizes,
                "DlgMainRHSManualMatchGridSortedColumn", settings.DlgMainRHSManualMatchGridSortOrder);
            RestoreGridLayout(m_ctrlDeposit.m_DataGridViewOpenInvoices, settings.DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes,
                "DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn", settings.DlgMainRHSMoneyInDepositOpenInvoicesGridSortOrder);
            RestoreGridLayout(m_ctrlDeposit.m_DataGridViewUndepositedFunds, settings.DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes,
                "DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn", settings.DlgMainRHSMoneyInDepositUndepositedFundsGridSortOrder);
            RestoreGridLayout(m_ctrlDeposit.m_DataGridViewDepositList, settings.DlgMainRHSMoneyInDepositListGridColumnSizes, null,
                System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// The split grid takes its columns from the host's dictionary each time an expense pane
        /// opens; the widths the user left come after.
        /// </summary>
        public void RestoreLayoutRHSExpenses()
        {
            // Called each time an expense pane opens, after its columns are built, so the widths
            // are not overwritten.
            RestoreGridLayout(m_ctrlSimpleTransaction.m_DataGridViewExpenses, Properties.Settings.Default.DlgMainRHSSimpleTransactionGridColumnSizes, null,
                System.ComponentModel.ListSortDirection.Ascending);
        }

        private static void RestoreGridLayout(DataGridViewCustomSort grid, Hashtable widths, string strSortSetting, System.ComponentModel.ListSortDirection direction)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // The widths table is keyed by column name; a missing entry or a value that is not
                // an int leaves the column as it is.
                if (widths != null && widths[column.Name] is int)
                {
                    // At least 1, since FillWeight refuses zero and negative values.
                    column.FillWeight = Math.Max(1, (int)widths[column.Name]);
                }
            }
            OLBUIUtility.RefreshColumnFill(grid);
            // A null setting name means no sort; otherwise the column named in the setting, if the
            // grid has it, is sorted only when the setting holds a saved value.
            DataGridViewColumn sortColumn = strSortSetting == null ? null : grid.Columns[(string)Properties.Settings.Default[strSortSetting]];
            if (sortColumn != null && IsSaved(strSortSetting))
            {
                grid.Sort(sortColumn, direction);
            }
        }

        /// <summary>
        /// A window opens again where the user left it and as large (its outer size, or with
        /// bClientSize that of its content), once the host has placed it; a window not closed
        /// before keeps the host's placement. The host may embed the content after it loaded, and
        /// size its window as it shows it.
        /// </summary>
        internal static void RestoreWindowPlacement(Control content, string strSizeSetting, string strPositionSetting, bool bClientSize)
        {
            // The size setting decides both parts: without a saved size, the saved position is not
            // used either.
            Size size = (Size)Properties.Settings.Default[strSizeSetting];
            Form form = content.FindForm();
            if (!IsSaved(strSizeSetting))
            {
                return;
            }
            // Content not yet placed in a form waits for its parent to change; the handler unhooks
            // itself and calls this method again, which hooks again if there is still no form.
            if (form == null)
            {
                EventHandler onParentChanged = null;
                onParentChanged = delegate
                {
                    content.ParentChanged -= onParentChanged;
                    RestoreWindowPlacement(content, strSizeSetting, strPositionSetting, bClientSize);
                };
                content.ParentChanged += onParentChanged;
                return;
            }
            // The position is set at once; the size waits until the form is showing, and is posted
            // after Shown so it lands after whatever size the host gives the window as it shows
            // it.
            form.Location = (Point)Properties.Settings.Default[strPositionSetting];
            EventHandler resize = delegate
            {
                if (bClientSize)
                {
                    form.ClientSize = size;
                }
                else
                {
                    form.Size = size;
                }
            };
            if (form.Visible)
            {
                resize(form, EventArgs.Empty);
            }
            else
            {
                form.Shown += delegate { form.BeginInvoke(resize, form, EventArgs.Empty); };
            }
        }

        /// <summary>
        /// Whether a setting holds a value the window saved, not its default.
        /// </summary>
        private static bool IsSaved(string strSetting)
        {
            // PropertyValues has no entry for a setting not yet read, and UsingDefaultValue is
            // true for one never saved; both count as not saved.
            System.Configuration.SettingsPropertyValue value = Properties.Settings.Default.PropertyValues[strSetting];
            return value != null && !value.UsingDefaultValue;
        }

        private void SaveLayoutGeneralLHSandRHS()
        {
            // The inverse of the conversion in Form1_Load: 500 pixels in a 1250-pixel panel gives
            // (500 × 1000 + 625) / 1250 = 400, which converts back to 500, so repeated closings do
            // not drift.
            Properties.Settings.Default.DlgMainSplitterDistance = (m_MainSplitContainer.SplitterDistance * DesignWidth + m_PanelMain.Width / 2) / m_PanelMain.Width;
            Properties.Settings.Default.DlgMainRHSShowOptions = m_MasterController.IsOptionsShown();
            // Size and position are saved only when the control sits in a form.
            if (ParentForm != null)
            {
                Properties.Settings.Default.DlgMainDialogSize = ParentForm.Size;
                Properties.Settings.Default.DlgMainDialogPosition = ParentForm.Location;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // The list's white box is painted by the split container's panel behind it.
        }

        private void panel1_Scroll(object sender, ScrollEventArgs e)
        {
            // Refresh repaints the whole panel at each scroll step, not only the strip scrolled
            // into view.
            panel1.Refresh();
        }

        private void panel2_Scroll(object sender, ScrollEventArgs e)
        {
            panel2.Refresh();
        }

        #endregion

        #region Events of the panes' inputs

        private void simpleTransaction1_PayeeNameChanged()
        {
            // Only a payee other than the one the pane was filled with brings the accounts it was
            // used with; the pane's Fill already did so for the downloaded name.
            string strPayee = m_ctrlSimpleTransaction.GetPayeeName();
            // Nothing is looked up while a pane is being built, before the handle exists
            // (BeginInvoke needs it), for an empty name, or for the name already handled.
            if (m_InitializingRightHandSide || !IsHandleCreated || strPayee.Length == 0 || strPayee == m_strFilledPayee)
            {
                return;
            }
            m_strFilledPayee = strPayee;
            DataView associations = GetOLBAccountAssociationView(strPayee);
            // The association view is applied later through BeginInvoke, after the payee event has
            // finished.
            BeginInvoke(m_FuncSetAccountDataViewAndDisplay, associations, UIData.strQBLongAccountName, OLBUIUtility.GetDataSourceColumnLongName());
            if (m_MasterController.GetCurrentRHSPaneType() == Resource.StrExpense)
            {
                // Open bills are looked up only on the Expense pane; any row in the host's table
                // means the vendor has one.
                m_bOpenBillsForVendorExist = GetHostTable("GetQBOpenAPTransactions", strPayee).Rows.Count > 0;
                if (m_bOpenBillsForVendorExist)
                {
                    BeginInvoke(m_FuncDisplayOpenBillsMessage);
                }
            }
        }

        /// <summary>
        /// The vendor chosen has open bills: the user may pay one of them instead, and Pay a Bill
        /// opens on that vendor, the expense entered being given up by that answer.
        /// </summary>
        private void DisplayOpenBillsMessage()
        {
            if (DialogResult.Yes == MessageBox.Show(m_ctrlSimpleTransaction.GetPayeeName() + " has open bills. Do you want to pay one of them instead?",
                "Open Bills", MessageBoxButtons.YesNo))
            {
                // The vendor is kept for TakeVendorWithOpenBills and the baseline dropped, so
                // switching the pane does not ask to discard the expense.
                m_strVendorWithOpenBills = m_ctrlSimpleTransaction.GetPayeeName();
                m_InitialTransactionInfo = null;
                m_ctrlTransactionOptions.SetSelection(2);
            }
        }

        /// <summary>
        /// The vendor whose open bills the user chose to pay, once; else "".
        /// </summary>
        public string TakeVendorWithOpenBills()
        {
            // Read once: the field is emptied, so a second call returns "".
            string strVendor = m_strVendorWithOpenBills;
            m_strVendorWithOpenBills = "";
            return strVendor;
        }

        private void billPaymentTable_VendorComboBoxChanged()
        {
            DoBillPaymentTableVendorORAccntChanged();
        }

        private void DoBillPaymentTableVendorORAccntChanged()
        {
            // Bills are reloaded only while the current pane is the bill payment one.
            PayBillUI pane = m_MasterController.GetCurrentRHS() as PayBillUI;
            if (pane != null)
            {
                pane.LoadBills();
            }
        }

        /// <summary>
        /// The host's Edit menu offers Delete Line while a line of a split grid is active.
        /// </summary>
        private void SetRHSGridRowActiveState(bool bActive)
        {
            // The host is sent its Yes or No string.
            string[] strArray = { bActive ? UIData.strYes : UIData.strNo };
            m_ProxyQBOLB.SetRHSGridRowActiveState(ref strArray);
        }

        private void m_ctrlSimpleTransaction_GridCellEnter()
        {
            // The split grid becomes the grid tab handling works in, and the host enables Delete
            // Line.
            m_bCurrentTabbingGrid = CurrentGridForTabbing.SimpleTxnGrid;
            SetRHSGridRowActiveState(true);
        }

        private void m_ctrlSimpleTransaction_LeaveGrid()
        {
            // The remembered cell is cleared on leaving, so tabbing back in starts fresh rather
            // than from a stale cell.
            m_CurrentSimpleTxnGridCellForTabbing = null;
            SetRHSGridRowActiveState(false);
        }

        private void m_ctrlSimpleTransaction_EnterControlforTabbing(Control ctrl)
        {
            UpdateCurrentControlForTabbing(ctrl);
        }

        private void simpleTransaction1_RemoveButtonEnabledChanged()
        {
            SetRHSGridRowActiveState(m_ctrlSimpleTransaction.IsRemoveButtonEnabled());
        }

        private void moneyInDeposit1_RemoveButtonEnabledChanged()
        {
            // Here the host follows the deposit pane's Remove button rather than grid focus.
            SetRHSGridRowActiveState(m_ctrlDeposit.m_BtnRemove.Enabled);
        }

        private void m_ctrlDeposit_DepositListEnter()
        {
            m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositListGrid;
            SetRHSGridRowActiveState(true);
        }

        private void m_ctrlDeposit_DepositListLeave()
        {
            m_CurrentDepositListGridCellForTabbing = null;
            SetRHSGridRowActiveState(false);
        }

        private void m_ctrlDeposit_OpenInvoicesGridEnter()
        {
            // The open invoices and undeposited funds grids set the tabbing grid only; they never
            // change the host's Delete Line state.
            m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositOpenInvoicesGrid;
        }

        private void m_ctrlDeposit_OpenInvoicesGridLeave()
        {
            m_CurrentDepositOpenInvoiceGridCellForTabbing = null;
        }

        private void m_ctrlDeposit_UndepositedFundsGridEnter()
        {
            m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositUndepositedFundsGrid;
        }

        private void m_ctrlDeposit_UndepositedFundsGridLeave()
        {
            m_CurrentDepositUndepositedFundsGridCellForTabbing = null;
        }

        private void m_ctrlBillPaymentTable_BillPaymentGridEnter()
        {
            m_bCurrentTabbingGrid = CurrentGridForTabbing.BillPaymentGrid;
        }

        private void m_ctrlBillPaymentTable_BillPaymentGridLeave()
        {
            m_CurrentBillPaymentGridCellForTabbing = null;
            // Leaving the bill grid or moving in it with the arrows forgets that the last column
            // was reached.
            m_bBillPaymentGridPreviouslyInLastColumn = false;
        }

        private void m_ctrlBillPaymentTable_BillPaymentGridArrowKeyDown()
        {
            m_bBillPaymentGridPreviouslyInLastColumn = false;
        }

        private void m_ctrlBillPaymentTable_BillPaymentGridMouseCellClicked(int nRowIndex, int nColIndex)
        {
            // Posted, so the cell is read after the grid has finished handling the click.
            BeginInvoke(billPaymentGridMouseClicked, nRowIndex, nColIndex);
        }

        private void DoBillPaymentGridMouseClicked(int nRowIndex, int nColIndex)
        {
            // Header clicks give an index of -1 and are ignored.
            if (nRowIndex >= 0 && nColIndex >= 0)
            {
                m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[nRowIndex].Cells[nColIndex];
            }
        }

        /// <summary>
        /// The host's Cut, Copy and Paste follow these: text selected, and a focused input that
        /// takes a paste.
        /// </summary>
        private void OnTextSelected() { m_bTextSelected = true; }
        /// <summary>
        /// Set and cleared as the panes report selection and focus; CanCopy and CanPaste only read
        /// them.
        /// </summary>
        private void OnTextUnSelected() { m_bTextSelected = false; }
        private void OnPastableComponentEnter() { m_bPastableComponentFocused = true; }
        private void OnPastableComponentLeave() { m_bPastableComponentFocused = false; }

        public bool CanCopy() { return m_bTextSelected; }
        public bool CanPaste() { return m_bPastableComponentFocused; }

        private void UICtrl_OLBWorkflow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter and Escape come as the host's key messages; their characters are not typed.
            e.Handled = e.KeyChar == '\r' || e.KeyChar == (char)27;
        }

        #endregion

        #region Tab order

        /// <summary>
        /// The Tab order of each right-hand pane, by the name GetCurrentPaneName gives it.
        /// </summary>
        private void BuildTabOrder()
        {
            // Every list begins with the downloaded list, so Tab from a pane's last control can
            // come back to it.
            SimpleTransaction simple = m_ctrlSimpleTransaction;
            // With the splits shown the pane keeps the name Expense (the Hide splits link stays
            // hidden), so its fields are here too; the hidden ones are passed over.
            Control[] expense = { m_ctrlDownloadedTransactions, simple.m_ComboBoxQBNames, simple.m_ComboBoxAccounts, simple.ShowDetailsLink,
                simple.m_DateTimePicker, simple.m_TextBoxNumber, simple.m_TextBoxMemo, simple.m_DataGridViewExpenses, simple.m_BtnRemove,
                m_LinkShowOptions, m_BtnAcceptAddToQB };
            // The details list drops the account box and the Show splits link and adds the Hide
            // splits link after the Remove button.
            Control[] expenseDetails = { m_ctrlDownloadedTransactions, simple.m_ComboBoxQBNames, simple.m_DateTimePicker, simple.m_TextBoxNumber,
                simple.m_TextBoxMemo, simple.m_DataGridViewExpenses, simple.m_BtnRemove, simple.HideDetailsLink, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] ccPayment = { m_ctrlDownloadedTransactions, m_ctrlCCPaymentTransaction.m_ComboBoxQBAccount, m_ctrlCCPaymentTransaction.m_ComboBoxQBName,
                m_ctrlCCPaymentTransaction.m_TextBoxNumber, m_ctrlCCPaymentTransaction.m_TextBoxMemo, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] deposit = { m_ctrlDownloadedTransactions, m_ctrlDeposit.m_TextBoxMemo, m_ctrlDeposit.m_DataGridViewDepositList, m_ctrlDeposit.m_BtnRemove,
                m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] depositLinkable = { m_ctrlDownloadedTransactions, m_ctrlDeposit.m_TextBoxMemo, m_ctrlDeposit.m_DataGridViewDepositList, m_ctrlDeposit.m_BtnRemove,
                m_ctrlDeposit.m_DataGridViewOpenInvoices, m_ctrlDeposit.m_DataGridViewUndepositedFunds, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] billPayment = { m_ctrlDownloadedTransactions, m_ctrlBillPaymentTable.m_ComboBoxVendor, m_ctrlBillPaymentTable.m_ComboBoxAccount,
                m_ctrlBillPaymentTable.m_TextBoxNumber, m_ctrlBillPaymentTable.m_TextBoxMemo, m_ctrlBillPaymentTable.m_DataGridView, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] manualMatch = { m_ctrlDownloadedTransactions, m_ctrlManualMatch.m_DataGridView, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] transfer = { m_ctrlDownloadedTransactions, m_ctrlTransfer.m_TextBoxDate, m_ctrlTransfer.m_TextBoxFromAccount, m_ctrlTransfer.m_TextBoxToAccount,
                m_ctrlTransfer.m_TextBoxAmount, m_LinkShowOptions, m_BtnAcceptAddToQB };
            Control[] noData = { m_ctrlDownloadedTransactions, m_LinkShowMatched, m_LinkShowRenamed };
            // Credit card credit and charge share the expense lists, both recognized card payment
            // names share one list, and money in and money out share the match and transfer lists.
            m_MapCtrlLists = new Hashtable
            {
                { Resource.StrExpense, new ListOfControls(expense) },
                { Resource.StrExpenseDetails, new ListOfControls(expenseDetails) },
                { Resource.StrCreditCardCredit, new ListOfControls(expense) },
                { Resource.StrCreditCardCreditDetails, new ListOfControls(expenseDetails) },
                { Resource.StrCreditCardCharge, new ListOfControls(expense) },
                { Resource.StrCreditCardChargeDetails, new ListOfControls(expenseDetails) },
                { Resource.StrCreditCardPayment, new ListOfControls(ccPayment) },
                { Resource.StrRecognizedTransactionCCPayment, new ListOfControls(ccPayment) },
                { Resource.StrDeposit, new ListOfControls(deposit) },
                { Resource.StrDepositWithLinkableTransactions, new ListOfControls(depositLinkable) },
                { Resource.StrPayQBBill, new ListOfControls(billPayment) },
                { Resource.StrFindAMatchMoneyIn, new ListOfControls(manualMatch) },
                { Resource.StrFindAMatchMoneyOut, new ListOfControls(manualMatch) },
                { Resource.StrTransferMoneyIn, new ListOfControls(transfer) },
                { Resource.StrTransferMoneyOut, new ListOfControls(transfer) },
                { Resource.StrMatchedTransaction, new ListOfControls(m_ctrlDownloadedTransactions, m_BtnNotAMatch, m_BtnAcceptAddToQB) },
                { Resource.StrNoDataToDisplay, new ListOfControls(noData) },
                { Resource.StrFirstTimePanel, new ListOfControls(noData) },
            };
            // The longest array passed here is the expense one, with eleven controls.
            foreach (ListOfControls list in m_MapCtrlLists.Values)
            {
                m_MaxControlsInList = Math.Max(m_MaxControlsInList, list.Count);
            }
        }

        private string GetCurrentHostedPaneName()
        {
            return GetCurrentPaneName();
        }

        private ListOfControls GetCurrentPanelsControlList()
        {
            // A pane name missing from the table gives null through the as cast.
            return m_MapCtrlLists[GetCurrentPaneName()] as ListOfControls;
        }

        /// <summary>
        /// The innermost control that has focus, such as a grid cell's editor; null when none.
        /// </summary>
        private Control GetCurrentControlInFocus()
        {
            // Follows ActiveControl down through nested container controls such as the panes.
            Control ctrl = ActiveControl;
            while (ctrl is ContainerControl && ((ContainerControl)ctrl).ActiveControl != null)
            {
                ctrl = ((ContainerControl)ctrl).ActiveControl;
            }
            // When the last control found is not itself focused, as for a grid whose cell editor
            // holds focus, its children are searched.
            return ctrl == null || ctrl.Focused ? ctrl : FindFocused(ctrl);
        }

        private static Control FindFocused(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                // Depth first: the first focused descendant found is returned, and null when there
                // is none.
                Control focused = child.Focused ? child : FindFocused(child);
                if (focused != null)
                {
                    return focused;
                }
            }
            return null;
        }

        #endregion
    }
}
