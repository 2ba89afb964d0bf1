/*
 * Drives the right-hand pane that shows an existing transaction matched to the bank item selected
 * on the left, and exposes that transaction through ITransaction so it can be saved. All display
 * work goes through controls owned by the shared UICtrl_OLBWorkflow: Initialize sets captions and
 * hides the option radios, Show and Hide toggle the pane, and Fill loads the matched data for the
 * left-hand selection, filling a blank memo or payee from the left-hand item. Save then either
 * confirms the match as it stands or, when Fill substituted anything, builds an XML transaction
 * and sends it as an update. Many interface members return fixed values.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace OLB_Workflow
{
    /// <summary>
    /// Controls are reached only through the UICtrl_OLBWorkflow given to the constructor; the
    /// string fields cache what Fill loaded, so GetName and GetMemo keep returning those values
    /// even after Clear empties the controls.
    /// </summary>
    class MatchedTransactionUI : IRightHandSideUI, ITransaction 
    {
        // 2007-08-06; "Text Reposition"
        System.Drawing.Point m_DefaultLocation;
       
        /// <summary>
        /// Set false at the start of each Fill and true when Fill substitutes a memo or payee; Save
        /// reads it through HasUserModifiedTransaction to choose the update path over a plain
        /// accept.
        /// </summary>
        bool m_bUserHasModified;

        /// <summary>
        /// Starts as TxnType.Match; only SetTxnType changes it, and GetTransactionTypeString maps
        /// it to a string.
        /// </summary>
        TxnType m_TxnType;
        UICtrl_OLBWorkflow  m_UICtrl_OLBWorkflow ;

        string m_strDate;
        string m_strNumber;
        string m_strMemo;
        /// <summary>
        /// m_strPayee holds the HTML-decoded name while the control receives the raw LongName, so
        /// the two can differ when the name contains entities such as &amp;amp;.
        /// </summary>
        string m_strPayee;
        
        public  MatchedTransactionUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)        
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            m_TxnType = TxnType.Match;
            // Captured once here, so the layout at construction time is the reference point for
            // RepositionPanelUp.
            m_DefaultLocation = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Location;
        }

        public void  SetTxnType(TxnType type)
        {
            m_TxnType = type;
        }
        public string GetPaneTypeName()
        {
            return Resource.StrMatchedTransaction;
        }
        public void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo ,System.Collections.Hashtable selectedNames)
        {
            return ;
        }
        public void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo , System.Collections.Hashtable selectedNames)
        {
            return ;
        }
        /// <summary>
        /// Returns true without reading or adding to selectedNames.
        /// </summary>
        public bool GetSelectedNamesIndexes(System.Collections.Hashtable selectedNames)
        {
            return true ;
        }
        public  void  Show()
        {

            // Layout is suspended on the matched-transaction control while the sibling controls
            // are toggled, and resumed at the end.
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.SuspendLayout();

            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Show();
            m_UICtrl_OLBWorkflow.m_BtnNotAMatch.Show();
     
            // The link and arrow for the options section are hidden while this pane shows.
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();
 
            m_UICtrl_OLBWorkflow.SetFirstTabControl(m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB);

            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.ResumeLayout();
           
        }
        public  void  Hide()
        {
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Hide();
            m_UICtrl_OLBWorkflow.m_BtnNotAMatch.Hide();
            // Hide also hides the transaction options control, which Show leaves untouched.
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Hide();
        }
        public void DoRefreshDataBindingsAfterAddNew()
        {
        }
        public void  Initialize()
        {
            // get the control's handle -- which will force it to load associated resources -- which is currently the <<table view>> resource 
            // otherwise, subsequently, the table  control won't be displayed properly (after fully initialized).
            IntPtr handle = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Handle;
            
            // The title is a literal while both button captions come from resource strings.
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Text = "Confirm Match";
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Text = Resource.StrBtnTxtConfirmThisMatch;
            m_UICtrl_OLBWorkflow.m_BtnNotAMatch.Text = Resource.StrBtnTxtNotAMatch;

            // All four radios are blanked and then hidden, after which HideShowOptions is called
            // on the owning control.
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio1ButtonText ( "" );
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio2ButtonText ( "" );
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio3ButtonText ( "" );
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio4ButtonText ( "" );

            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio1Button(false);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio2Button(false);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio3Button(false);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio4Button(false);
            m_UICtrl_OLBWorkflow.HideShowOptions();
        }

        public void  Fill()
        {
            // Cleared before the lookup so an early return leaves Save on the plain accept path.
            m_bUserHasModified = false;
            MatchedTxn matchedTxn = new MatchedTxn();
            string strSelectedItemID = m_UICtrl_OLBWorkflow.GetLHSSelectedItemID();
            // When GetQBData fails, the controls and cached strings keep their previous values;
            // call Clear first if stale data must not remain on screen.
            if ( !m_UICtrl_OLBWorkflow.GetQBData ( strSelectedItemID, matchedTxn ) )
                return;

            // as long as we have the txn. we must load in its date, memo, and, payee accordingly
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Date = matchedTxn.Date;
            // Read back from the control rather than from matchedTxn, so m_strDate holds whatever
            // form the control's Date property returns.
            m_strDate = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Date;

            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo = matchedTxn.Memo;
            m_strMemo = matchedTxn.Memo;

            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Payee = matchedTxn.LongName;
            m_strPayee = HttpUtility.HtmlDecode(matchedTxn.LongName);

            // if txn has no memo, use OLB's
            if (String.IsNullOrEmpty(matchedTxn.Memo))
            {
                // Example: an empty memo on the matched transaction and a left-hand memo of "ACH
                // 123" give StrPrependMemo followed by "ACH 123", and the flag turns on.
                string olbMemo = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
                if (!String.IsNullOrEmpty(olbMemo))
                {
                    m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo = Resource.StrPrependMemo + olbMemo;
                    m_strMemo = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo;

                    m_bUserHasModified = true; // RunModalValidateTransactionDialog calls ValidationBeforeSave (which calls HasUserModifiedTransaction) and FAILS b/c we have modified b/c m_bUserHasModified isn't being set after this occurs
                }
            }

            // if txn has no payee
            if (String.IsNullOrEmpty(matchedTxn.LongName))
            {
                // if qb has one; use it
                string qbLongName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName();
                if (!String.IsNullOrEmpty(qbLongName))
                {
                    m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Payee = qbLongName;
                    m_strPayee = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Payee;
                    m_bUserHasModified = true; // RunModalValidateTransactionDialog calls ValidationBeforeSave (which calls HasUserModifiedTransaction) and FAILS b/c we have modified b/c m_bUserHasModified isn't being set after this occurs
                }
                // if OLB has one; use it
                else
                {
                    // Reached only when neither the matched transaction nor the left-hand long
                    // name has a payee; the left-hand payee is appended to the memo after a space
                    // and StrPrependPayee, not put in the Payee field, and m_strPayee keeps the
                    // decoded empty LongName.
                    string olbPayee = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee();
                    if (!String.IsNullOrEmpty(olbPayee))
                    {
                        m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo += " " + Resource.StrPrependPayee  + olbPayee;
                        m_strMemo = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo;
                        m_bUserHasModified = true; // RunModalValidateTransactionDialog calls ValidationBeforeSave (which calls HasUserModifiedTransaction) and FAILS b/c we have modified b/c m_bUserHasModified isn't being set after this occurs
                    }
                }
            }

            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Number = matchedTxn.Number;
            m_strNumber = matchedTxn.Number;
            // match.account => account longname mapped to split account
            // if the account is a split, then we display "-split-"
            if ( matchedTxn.Account.Equals("-split-"))
                m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Account = HttpUtility.HtmlDecode(matchedTxn.Account);
            else
                m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Account = HttpUtility.HtmlDecode(matchedTxn.AccountLongName);
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Type = matchedTxn.TransactionType;
            // Deposit wins when present; only an empty deposit string falls back to the payment
            // amount, so a transaction carrying both shows the deposit.
            if ( matchedTxn.DepositAmount != "" )
                m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Amount = matchedTxn.DepositAmount;
            else 
                m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Amount = matchedTxn.PaymentAmount;

        }
        public void  SaveCurrentView()
        {
            return;
        }
        public void  RestoreCurrentView()
        {
            return;
        }
        /// <summary>
        /// Empties the displayed fields only; m_bUserHasModified and the cached strings are left as
        /// they are.
        /// </summary>
        public void  Clear()
        {   
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Date = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Payee = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Number = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Account = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Memo = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Type = "";
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Amount = "";
        }
        public  bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            bool bReturnStatus = false;

            // m_bUserHasModified is only set by Fill and never reset here, so Save takes the update
            // path when the latest fill filled a memo or payee.
            if (HasUserModifiedTransaction())
            {
                // we explicitly modify and add the match
                bReturnStatus = false;
                // The update path hands this object, as ITransaction, to TransactionCreator with
                // the OLB id and renaming rules, turns the result into an XML string and returns
                // whatever UpdateQBTransaction reports for it.
                TransactionCreator createTxn = new TransactionCreator();
                createTxn.AddTransaction(this, strOLBTxnID, renamingRulesData);
                string strXmlTransactionString = createTxn.CreateXMLTransactionString();
                bReturnStatus = m_UICtrl_OLBWorkflow.UpdateQBTransaction(strXmlTransactionString);
                return bReturnStatus;
            }
            else
            {
                // Without substitutions the match is accepted by the id of the left-hand selected
                // item.
                bReturnStatus = m_UICtrl_OLBWorkflow.AcceptMatch(m_UICtrl_OLBWorkflow.GetLHSSelectedItemID());
                return bReturnStatus;
            }
        }
        public void  Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            return;
        }
        public string GetEditMenuTitle()
        {
            return string.Empty;
        }
        private bool HasUserModifiedTransaction()
        {
            return m_bUserHasModified;
        }
        public int GetRowIndexForCellInitiatingAddNew()
        {
            return -1;
        }

        /// <summary>
        /// Delegates to the WPF helper, passing the matched-transaction control along with the
        /// transaction.
        /// </summary>
        public void LaunchRHView ( OLB_Workflow.WPF.Model.OlbTransaction transaction )
        {
            // 2011-06-13: WPF
            OLB_Workflow.WPF.View.OlbRHViewHelper.LaunchRHView(m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction, transaction);
        }

        public TransactionOption GetCurrentOptionSelection()
        {
            TransactionOption tranType = TransactionOption.None;
            int iRadioButtonSelected = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            // Selections 1 through 4 each yield TransactionOption.CreateAPayment; any other value
            // leaves None.
            switch (iRadioButtonSelected)
            {
                case 1:
                    tranType = TransactionOption.CreateAPayment;
                    break;
                case 2:
                    tranType = TransactionOption.CreateAPayment;
                    break;
                case 3:
                    tranType = TransactionOption.CreateAPayment;
                    break;
                case 4:
                    tranType = TransactionOption.CreateAPayment;
                    break;
                default:
                    break;
            }
            return tranType;
        }
        public void RepositionPanelUp()
        {
            // Point is a struct, so oPoint is a copy and m_DefaultLocation stays unchanged; Y
            // comes from the default location and X is aligned with the title label.
            System.Drawing.Point oPoint = m_DefaultLocation;

            // on the x-axis
            oPoint.X = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Location = oPoint;

        }
        public void RepositionPanelDown()
        {
            // this'll make the panel displayed at its beginning
            RepositionPanelUp();

            int newHeight;
            newHeight = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size.Height;

            System.Drawing.Point oPoint;
            oPoint = new Point();
            // Example: a default Y of 40 and an options height of 120 place the panel at Y 160;
            // resetting through RepositionPanelUp first keeps repeated calls from adding the
            // height again.
            oPoint.Y = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Location.Y + newHeight;
            oPoint.X = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Location = oPoint;
        }
        public string GetSpecialInstructions()
        {
            return string.Empty;
        }
        public string GetDate()
        {
            string strDate = "";
            // Date, number, amount and account are read live from the control, unlike GetName and
            // GetMemo, which return the values cached by Fill.
            strDate = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Date;
            return strDate;
        }
        public string GetNumber()
        {
            string strNumber = "";
            strNumber = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Number;
            return strNumber;
        }
        public string GetName()
        {
            return m_strPayee;
        }
        public string GetAmount()
        {
            string strAmount = "";
            strAmount = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Amount;
            return strAmount;
        }
        public string GetAccount()
        {
            string strAccount = "";
            strAccount = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Account;
            return strAccount;
        }
        public string GetMemo()
        {
            return m_strMemo;
        }
        /// <summary>
        /// QBWC relevant function. convert m_TxnType to string equivalent.
        /// </summary>
        /// <returns></returns>
        public string GetTransactionTypeString()
        {
            // The helper is obtained through GetInstance on each call and maps m_TxnType to its
            // string form.
            TxnTypeHelper txnTypeHelper = TxnTypeHelper.GetInstance();
            return txnTypeHelper.GetTranscationType(m_TxnType);
        }
        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        #region  functions for QBWC compliance. These functions are used for each transaction line inside a transaction
        /// <summary>
        /// SetFirstTarget returns TargetBegin and SetNextTarget returns TargetEnd, which describes
        /// a single target line.
        /// </summary>
        public TargetStatus SetFirstTarget()
        {
            TargetStatus target = TargetStatus.TargetBegin;

            return target;
        }
        public TargetStatus SetNextTarget()
        {
            TargetStatus target = TargetStatus.TargetEnd;
            return target;
        }
        public string GetTargetAccount()
        {
            // Only the account is supplied for that line; the other target getters return empty
            // strings, except GetTargetPayment, which returns UIData.strZero.
            string strAmount = "";
            strAmount = m_UICtrl_OLBWorkflow.m_ctrlMatchedTransaction.Account;
            return strAmount;
        }
        public string GetTargetAmount()
        {
            string strAmount = "";
            return strAmount;
        }
        public string GetTargetMemo()
        {
            string strMemo = "";
            return strMemo;
        }
        public string GetTargetName()
        {
            string strName = "";
            return strName;
        }
        public string GetTargetClass()
        {
            string strClass = "";
            return strClass;
        }
        public string GetTargetCheckNumber()
        {
            string strChkNum = "";
            return strChkNum;
        }
        public string GetTargetBillable()
        {
            string strBillable = "";
            return strBillable;
        }
        public string GetTargetTransactionTypeString()
        {
            return "";
        }
        public string GetTargetType()
        {
            return "";
        }
        public string GetTargetRecNum()
        {
            return "";
        }
        public string GetTargetPayment()
        {
            return UIData.strZero;

        }
        #endregion

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool ValidationBeforeSave()
        {
            return true;
        }
    }
}
