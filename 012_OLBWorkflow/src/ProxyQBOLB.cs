/*
 * Wraps native QBONLI32 entry points for the workflow UI. Most public methods are one-line
 * wrappers that pass a fixed command name through GetCommand to ExecuteQBCommand. That method
 * sends element 0 of the caller's array as input and writes the reply back into the same element.
 * The preference reads, the add-multiple and alias UIs, event tracking and GetCompanyFileGuid call
 * dedicated native functions instead. The outcome text of the latest ExecuteQBCommand call is kept
 * in a static field shared by every instance and read back through GetLastError.
 */
using System;
using System.Text;
using System.Runtime.ExceptionServices;

using System.Diagnostics;
using System.Windows.Forms;
using ManagedCommon.Utils.Tracing;

namespace OLB_Workflow
{
    internal class ProxyQBOLB
    {
        /// <summary>
        /// Static, so any ProxyQBOLB instance sees the outcome of the last command sent through any
        /// other. It holds the reply text after a failure and a fixed placeholder after a success.
        /// </summary>
        static string m_strLastError;

        public ProxyQBOLB()
        {
        }

        /// <summary>
        /// Only a native return of exactly 1 counts as true; 0, -1 or any other value gives false.
        /// </summary>
        public bool GetAutoCreatePref()
        {
            if(1 == QBONLI32.QBOLBWorkflow_GetAutoCreatePref())
                return true;
            return false;
        }

        public bool GetAskBeforeCreatingPref()
        {
            if (1 == QBONLI32.QBOLBWorkflow_GetAskBeforeCreatingPref())
                return true;
            return false;
        }

        /// <summary>
        /// This overload goes through the generic command path instead of the dedicated native
        /// function used by the parameterless version, and the answer comes back as text in
        /// strArray[0].
        /// </summary>
        public bool GetAskBeforeCreatingPref(ref string[] strArray)
        {
            string strCmd = GetCommand("GetAskBeforeCreatingPref");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        /// <summary>
        /// In this and the wrappers below, strArray[0] carries the request text in and the reply
        /// out. A false return means either a nonzero native status or a caught exception. After a
        /// nonzero status, GetLastError returns the reply.
        /// </summary>
        public bool GetQBRetainedEarningsAccountName(ref string[] strArray)
        {
            string strCmd = GetCommand("GetQBRetainedEarningsAccountName");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetQBAccountNameForUncategorizedExpense(ref string[] strArray)
        {
            string strCmd = GetCommand("GetQBAccountNameForUncategorizedExpense");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetQBAccountNameForUncategorizedIncome(ref string[] strArray)
        {
            string strCmd = GetCommand("GetQBAccountNameForUncategorizedIncome");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetQBAccountIsBalanceSheet(ref string[] strArray)
        {
            string strCmd = GetCommand("GetQBAccountIsBalanceSheet");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBClassesChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBClassesChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBNamesChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBNamesChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBAccountsChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBAccountsChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBPreferencesChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBPreferencesChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBOpenARTransactionsChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBOpenARTransactionsChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool DidQBOpenAPTransactionsChange(ref string[] strArray)
        {
            string strCmd = GetCommand("DidQBOpenAPTransactionsChange");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool IsQBActivatingOLBWorkflowWnd(ref string[] strArray)
        {
            string strCmd = GetCommand("IsQBActivatingOLBWorkflowWnd");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetQBAccountSpecialType(ref string[] strArray)
        {
            string strCmd = GetCommand("GetQBAccountSpecialType");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool AcceptMatch(ref string[] strArray)
        {
            string strCmd = GetCommand("AcceptMatch");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool AcceptManualMatch(ref string[] strArray)
        {
            string strCmd = GetCommand("AcceptManualMatch");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool UpdateTransaction(ref string[] strArray)
        {
            string strCmd = GetCommand("UpdateTransaction");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool UpdateTransactionAndManualMatch(ref string[] strArray)
        {
            // The command sent is UpdateManualMatchTransaction, not the method's own name.
            string strCmd = GetCommand("UpdateManualMatchTransaction");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool UnMatch(ref string[] strArray)
        {
            // The command sent is UnmatchDownloadedTransaction.
            string strCmd = GetCommand("UnmatchDownloadedTransaction");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetFILogoPath(ref string[] strArray)
        {
            string strCmd = GetCommand("GetFILogoPath");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetBankID(ref string[] strArray)
        {
            string strCmd = GetCommand("GetBankID");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool GetQBData(ref string[] strArray)
        {
            // The command sent is GetQBDataForSelectedDownloadedTxnItem.
            string strCmd = GetCommand("GetQBDataForSelectedDownloadedTxnItem");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool ForceDataRefresh(ref string[] strArray)
        {
            string strCmd = GetCommand("ForceDataRefresh");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public void OnClosing()
        {
            // ExecuteQBCommand reads strArray[0], so a one-element array holding an empty string
            // is built. The reply and the success flag are ignored.
            string[] strArray = new string[1];
            strArray[0] = "";
            string strCmd = GetCommand("OnUIClose");
            ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool RunQBAddNewQBClass(ref string[] strArray)
        {
            string strCmd = GetCommand("RunQBAddNewQBClass");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool RunQBAddNewQBName(ref string[] strArray)
        {
            string strCmd = GetCommand("RunQBAddNewQBName");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool RunQBAddNewQBAccount(ref string[] strArray)
        {
            string strCmd = GetCommand("RunQBAddNewQBAccount");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        /// <summary>
        /// The bReturnValue locals in these wrappers only hold ExecuteQBCommand's result, so they
        /// behave like the one-line wrappers above.
        /// </summary>
        public bool GetQBOpenARTransactions(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetQBOpenARTransactions");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool GetQBOpenAPTransactions(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetQBOpenAPTransactions");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool GetQBClasses(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetQBClasses");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool GetQBAccounts(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetQBAccounts");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool ShowMessageBoxNonPrintableCharactersInQBNames(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("ShowMessageBoxNonPrintableCharactersInQBNames");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool GetQBNames(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetQBNames");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool GetAccountAssociationsForQBName(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetAccountAssociationsForQBName");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool CreateQBTransaction(ref string[] strArray)
        {
            bool bReturnValue = false;
            // The command sent is CreateTransaction, with the payload going in through
            // strArray[0].
            string strCmd = GetCommand("CreateTransaction");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return bReturnValue;
        }

        public bool CreateQBTransactionAddMultiple(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("CreateTransactionAddMultiple");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return bReturnValue;
        }

        public bool DeleteQBTransactions(ref string[] strArray)
        {
            bool bReturnValue = false;
            // The command sent is DeleteDownloadedTransactions.
            string strCmd = GetCommand("DeleteDownloadedTransactions");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);
        
            return bReturnValue;
        }

        public bool GetAccountNumberForQBName(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("GetAccountNumberForQBName");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool AcceptMultipleMatches(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("AcceptMultipleMatches");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return bReturnValue;
        }

        public bool CreateMultipleTransactions(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("CreateMultipleTransactions");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return bReturnValue;
        }

        public bool CreateMultipleTransactionsAddMultiple(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("CreateMultipleTransactionsAddMultiple");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return bReturnValue;
        }

        public bool OpenQBContactInfo(ref string[] strArray)
        {
            string strCmd = GetCommand("OpenQBContactInfo");
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool OpenQBTutorial()
        {
            string strCmd = GetCommand("OpenQBTutorial");
            // Same empty one-element array as OnClosing, but here the success flag is passed back
            // to the caller.
            string[] strArray = new string[1];
            strArray[0] = "";
            return ExecuteQBCommand(strCmd, ref strArray);
        }

        public bool RunAddMultipleUI()
        {
            try
            {
                // The native call reports success as 0. A managed exception it throws is shown in
                // a message box and turned into false instead of reaching the caller.
                if (QBONLI32.QBOLB_RunAddMultipleUI() == 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return false;
        }

        public bool RunAliasMgmtUI()
        {
            try
            {
                // Same convention as RunAddMultipleUI: 0 from the native call means success.
                if (QBONLI32.QBOLB_RunAliasMgmtUI() == 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return false;
        }

        public bool GetQBRegisterTransactions(ref string[] strArray)
        {
            bool bReturnValue = false;
            // The command text is ReadQBRegisterTransactions, not the method's name.
            string strCmd = GetCommand("ReadQBRegisterTransactions");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool SetRHSGridRowActiveState(ref string[] strArray)
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("SetRHSGridRowActiveState");
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        public bool ShowOLBModePreference()
        {
            bool bReturnValue = false;
            string strCmd = GetCommand("ShowOLBModePreference");
            string[] strArray = new string[1];
            strArray[0] = "";
            bReturnValue = ExecuteQBCommand(strCmd, ref strArray);

            return (bReturnValue);
        }

        /// <summary>
        /// Lets the catch block below also receive corrupted-state exceptions, such as access
        /// violations raised inside the native call. The runtime would otherwise not hand these to
        /// a catch of Exception.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool ExecuteQBCommand(string strCmd, ref string[] strArray)
        {
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            // The wait cursor shows for the duration of the native call. The saved cursor is put
            // back after the try/catch, so it is restored both on success and after a caught
            // exception.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Sanity check. If string returned from QB API is null + "string" then QB throws up an assertion.
            if (strArray[0] == null)
            {
                // Only a message is shown here; execution goes on into the try block.
                MessageBox.Show("You are passing null string in the array argument.\n use: strArray[0] = \"\";");
            }

            bool bSuccessful = false; // Default is execution failed.
            try
            {
                stXML st = new stXML();
                st.m_strData = strArray[0];
                // m_nSize is the character count of the input, not a byte count. For an input of
                // "<a/>" it is 4.
                st.m_nSize = (uint)(st.m_strData.Length);

                // The native side fills st by reference. Its m_strData is assigned back to
                // strArray[0] whatever nError is, so after a failure the caller's element holds
                // the reply text that also becomes the last error.
                int nError = QBONLI32.QBOLBWorkflow_ExecuteCmd(strCmd, ref st);
                strArray[0] = st.m_strData;
                if (nError == 0)
                {
                    bSuccessful = true;
                    // On success the static last-error text is reset to a fixed placeholder, so
                    // GetLastError does not return an older failure message after a later success.
                    m_strLastError = "Missing error description";
                }
                else
                {
                    m_strLastError = strArray[0];
                }
            }
            catch(Exception e)
            {
                // A managed exception is shown to the user and logged with the command name and
                // stack trace. bSuccessful stays false and m_strLastError keeps its previous
                // value.
                MessageBox.Show(e.ToString());

                TraceMessage.Error("Error in ExecuteQBCommand: " + strCmd + "\nError details: " + e.StackTrace);
            }
            System.Windows.Forms.Cursor.Current = currentCursor;
            return bSuccessful;
        }

        public string GetLastError()
        {
            return m_strLastError;
        }

        public void SendTrackingMsgInt16(System.Int16 EventCode)
        {
            try
            {
                // Exceptions from the native tracking call are shown in a message box and not
                // rethrown, so tracking does not interrupt the caller.
                QBONLI32.QBOLBCenter_TrackEvents(EventCode);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        public void SendTrackingMsgString(string EventStringAndData)
        {
            try
            {
                QBONLI32.QBOLBCenter_TrackStringEvent(EventStringAndData);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        string GetCommand(string strCmd)
        {
            // Returns the command name unchanged. Each wrapper in this class builds its command
            // string here before calling ExecuteQBCommand.
            StringBuilder sb = new StringBuilder();
            sb.Append(strCmd);
            return (sb.ToString());
        }

        string GetData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Test");
            return (sb.ToString());
        }

        /// <summary>
        /// Virtual, so a derived class can supply the value without the native call.
        /// </summary>
        internal virtual string GetCompanyFileGuid()
        {
            string companyFileGuid = string.Empty;
            try
            {
                // The native call fills companyFileGuid by reference. If it throws, the exception
                // is swallowed and the value the variable started with is returned.
                QBONLI32.GetCompanyFileGuid(ref companyFileGuid);
            }
            catch (Exception)
            {
            }
            return companyFileGuid;
        }
    }
}
