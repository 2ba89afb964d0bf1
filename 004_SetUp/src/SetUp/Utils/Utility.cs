/*
 * Checks whether a proposed account name is unused by comparing it, ignoring case under the
 * current culture, against names parsed from the view model's account-name XML and then against
 * the view model's Accounts collection.
 */
using SetUp.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Xml;

namespace SetUp.Utils
{
    class Utility
    {

        /// <summary>
        /// Returns false on the first match found; an empty name skips both checks and is reported
        /// valid.
        /// </summary>
        public static bool IsValidAccntName(string acctName)
        {
            // Get the schema and check if account already exist in QB.
            if (acctName != "")
            {
                Int32 i;
                string s;

                string xmlString = SetUpTasksWPFViewModel.Instance.accntNameXML;

                DataSet dataSet = new DataSet();
                System.IO.TextReader reader = new System.IO.StringReader(xmlString);
                XmlReader xmlReader = XmlReader.Create(reader);

                // XmlReadMode.Auto is default and automatically selects one of the other modes
                dataSet.ReadXml(xmlReader, XmlReadMode.Auto);
                // Only a table named QBAccountName is searched, and only its first column; if the
                // XML has no such table, the XML check is skipped.
                DataTable dataTable = dataSet.Tables["QBAccountName"];
                if (dataTable != null)
                {
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        s = dataTable.Rows[i][0].ToString();
                        if (String.Equals(s, acctName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return false;
                        }
                    }
                }
                ObservableCollection<Account> Accounts = SetUpTasksWPFViewModel.Instance.Accounts;
                foreach (Account account in Accounts)
                {
                    string accountName = account.AccntName;
                    // Accounts whose name is null are passed over.
                    if (accountName != null && String.Equals(accountName, acctName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return true;

        }
    }
}
