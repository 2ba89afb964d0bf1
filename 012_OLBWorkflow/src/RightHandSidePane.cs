/*
 * Base for the right-hand panes that edit one downloaded row in a control of the workflow window.
 * The constructor records the pane's control, its transaction type and its starting location.
 * Initialize sets the accept button text and title, then calls DoRefreshDataBindingsAfterAddNew.
 * Save hands the pane itself, as an ITransaction, to a TransactionCreator and passes the resulting
 * XML to the window's CreateQBTransaction. The split-line walk runs over a snapshot taken by
 * SetFirstTarget: the target getters read the current line, or fall back to the header once the
 * walk is past the last line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    /// <summary>
    /// What the deposit, bill payment and manual match panes share: one control of the window as
    /// the pane, the title and buttons around it, its place above or below the options, the save
    /// through TransactionCreator, and the walk over split lines that each pane lists.
    /// </summary>
    internal abstract class RightHandSidePane : IRightHandSideUI, ITransaction
    {
        protected readonly UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;
        protected readonly Control m_Panel;
        protected TxnType m_TxnType;
        private readonly Point m_DefaultLocation;
        /// <summary>
        /// Starting with an empty list means target getters called before SetFirstTarget answer
        /// from the header instead of failing.
        /// </summary>
        private List<string[]> m_Targets = new List<string[]>();
        /// <summary>
        /// Index of the current split line; it may pass the end of m_Targets, which Target treats
        /// as "no line".
        /// </summary>
        private int m_nTarget;

        /// <summary>
        /// The fields of one split line, in the order of the ITransaction target getters.
        /// </summary>
        protected enum TargetField { Account, Amount, Memo, Name, Class, Type, RecNum, Payment }

        protected RightHandSidePane(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow, Control panel, TxnType txnType)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            m_Panel = panel;
            m_TxnType = txnType;
            // The layout location at construction is kept so both reposition methods start from
            // the same place however often they run.
            m_DefaultLocation = panel.Location;
        }

        public abstract string GetPaneTypeName();
        protected abstract string RHSTitle { get; }
        public abstract void Fill();
        public abstract void Clear();

        /// <summary>
        /// The pane's split lines, each an array indexed by TargetField.
        /// </summary>
        protected abstract List<string[]> GetTargets();

        public virtual void Initialize()
        {
            // Reading Handle makes WinForms create the panel's window handle if it does not exist
            // yet, before the title and bindings are set.
            IntPtr handle = m_Panel.Handle;
            m_UICtrl_OLBWorkflow.SetAcceptAdd2QBButtonText(Resource.StrBtnTxtAddToQB);
            m_UICtrl_OLBWorkflow.SetRightSideTitleLabelText(RHSTitle);
            DoRefreshDataBindingsAfterAddNew();
        }

        public virtual void Show()
        {
            m_Panel.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Show();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Show();
        }

        public void Hide()
        {
            m_Panel.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();
        }

        public virtual bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            TransactionCreator txnCreator = new TransactionCreator();
            txnCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);
            return m_UICtrl_OLBWorkflow.CreateQBTransaction(strOLBTxnID, txnCreator.CreateXMLTransactionString(), renamingRulesData);
        }

        public virtual bool ValidationBeforeSave()
        {
            return m_UICtrl_OLBWorkflow.ValidateTransactionInfo();
        }

        /// <summary>
        /// Money amounts of the panes' grids: blank or unreadable text counts as zero.
        /// </summary>
        protected static decimal ParseAmount(string strAmount)
        {
            decimal amount;
            // TryParse leaves 0 when parsing fails. Dollar signs and thousands commas are stripped
            // first and the invariant culture is used, so "$1,234.50" gives 1234.50, while null,
            // "" or "abc" give 0.
            decimal.TryParse((strAmount ?? "").Replace("$", "").Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
            return amount;
        }

        protected static string CellText(DataGridViewRow row, string strColumnName)
        {
            object value = row.Cells[strColumnName].Value;
            // A cell with no value reads as "" rather than throwing.
            return value == null ? "" : value.ToString();
        }

        public void RepositionPanelUp()
        {
            // Point is a value type, so only the copy changes: X aligns with the title label, and
            // Y stays at the default.
            Point location = m_DefaultLocation;
            location.X = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;
            m_Panel.Location = location;
        }

        public void RepositionPanelDown()
        {
            RepositionPanelUp();
            // The down position is the up position shifted by the full height of the options
            // control.
            m_Panel.Top += m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size.Height;
        }

        public virtual TransactionOption GetCurrentOptionSelection()
        {
            // Any selection above 0 counts as creating a payment; 0 or less means no option.
            return m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection() > 0 ? TransactionOption.CreateAPayment : TransactionOption.None;
        }

        /// <summary>
        /// These members satisfy IRightHandSideUI with no behaviour of their own: no state is saved
        /// or restored, and there is no edit menu or add-new row.
        /// </summary>
        public void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames) { }
        public void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames) { }
        public bool GetSelectedNamesIndexes(Hashtable selectedNames) { return true; }
        public virtual void DoRefreshDataBindingsAfterAddNew() { }
        public void SaveCurrentView() { }
        public void RestoreCurrentView() { }
        public void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData) { }
        public string GetEditMenuTitle() { return string.Empty; }
        public int GetRowIndexForCellInitiatingAddNew() { return -1; }

        public void LaunchRHView(OlbTransaction transaction)
        {
            OLB_Workflow.WPF.View.OlbRHViewHelper.LaunchRHView(m_Panel, transaction);
        }

        public virtual string GetSpecialInstructions() { return ""; }
        public TxnType GetTransactionType() { return m_TxnType; }
        public string GetTransactionTypeString() { return TxnTypeHelper.GetInstance().GetTranscationType(m_TxnType); }
        public abstract string GetDate();
        public abstract string GetNumber();
        public abstract string GetName();
        public abstract string GetAmount();
        public abstract string GetAccount();
        public abstract string GetMemo();

        /// <summary>
        /// A pane with no split line ends the walk at once; its header then stands for the line.
        /// </summary>
        public TargetStatus SetFirstTarget()
        {
            // The lines are read once here, so grid changes made during the walk are not seen
            // until the next SetFirstTarget.
            m_Targets = GetTargets();
            m_nTarget = 0;
            return m_Targets.Count == 0 ? TargetStatus.TargetEnd : TargetStatus.TargetBegin;
        }

        public TargetStatus SetNextTarget()
        {
            m_nTarget++;
            // Stepping past the last line returns TargetEnd and leaves the index out of range,
            // which makes the getters fall back to the header.
            return m_nTarget < m_Targets.Count ? TargetStatus.TargetNext : TargetStatus.TargetEnd;
        }

        private string Target(TargetField field)
        {
            if (m_nTarget < m_Targets.Count)
            {
                // A null field of a stored line reads as "".
                return m_Targets[m_nTarget][(int)field] ?? "";
            }
            // With no current line, only Amount and Account have a fallback, the header's own
            // values; for example, a pane with no lines yields one line carrying the header amount
            // and account.
            return field == TargetField.Amount ? GetAmount() : field == TargetField.Account ? GetAccount() : "";
        }

        public string GetTargetAccount() { return Target(TargetField.Account); }
        public string GetTargetAmount() { return Target(TargetField.Amount); }
        public string GetTargetMemo() { return Target(TargetField.Memo); }
        public string GetTargetName() { return Target(TargetField.Name); }
        public string GetTargetClass() { return Target(TargetField.Class); }
        public string GetTargetBillable() { return ""; }
        public string GetTargetCheckNumber() { return ""; }
        public string GetTargetTransactionTypeString() { return ""; }
        public string GetTargetType() { return Target(TargetField.Type); }
        public string GetTargetRecNum() { return Target(TargetField.RecNum); }

        public string GetTargetPayment()
        {
            string strPayment = Target(TargetField.Payment);
            // A line without a payment reports UIData.strZero instead of an empty string.
            return strPayment.Length == 0 ? UIData.strZero : strPayment;
        }

        protected static string[] NewTarget(string strAccount, string strAmount, string strMemo, string strName, string strType, string strRecNum, string strPayment)
        {
            // The array order must match TargetField, because Target indexes it by the enum's
            // value; the Class slot is always empty here.
            return new[] { strAccount, strAmount, strMemo, strName, "", strType, strRecNum, strPayment };
        }
    }
}
