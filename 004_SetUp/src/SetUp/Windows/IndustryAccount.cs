/*
 * Holds one account's ID, name, type and group, set once in the constructor and exposed through
 * get-only properties. ToString returns the account name, so text displays of the object show that
 * name.
 */
using System;
using System.Windows.Controls;

namespace SetUp.Windows
{
    public class IndustryAccount
    {
        int id;
        string accountName;
        string accountType;
        string group;

        public int ID
        {
            get { return this.id; }
        }

        public string AccountName
        {
            get { return this.accountName; }
        }

        public string Type
        {
            get { return this.accountType; }
        }

        public string Group
        {
            get { return this.group; }
        }

        /// <summary>
        /// Arguments are stored as given, with no null or range checks.
        /// </summary>
        public IndustryAccount(int accID, string accName, string accType, string accGroup)
        {
            id = accID;
            accountName = accName;
            accountType = accType;
            group = accGroup;
        }

        public override string ToString()
        {
            return this.accountName;
        }
    }
}
