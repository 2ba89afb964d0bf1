using System;
using System.Collections.Generic;
using LeftNavigationPane.AlertsAndNotifications.Converters;
using LeftNavigationPane.AlertsAndNotifications.Model;

namespace Host.Commands
{
    /// <summary>
    /// The left navigation pane's alerts: the host hands over a due transaction or To Do as strings.
    /// </summary>
    internal static class LeftPane
    {
        [Command("leftpane-transaction", "Field=value ...  hand the alerts pane an item built from host strings (TxnTypeStr=BILL QBUniqueID=42 ReferenceNumber=... FullName=... EntityID=... Amount=... BalanceRemaining=... TxnDateStr=yyyy-MM-dd DueDateStr=yyyy-MM-dd Contact=... PaidStr=Open MemoString=... QtyBuiltString=... AccountName=... AccountTo=... [Notes=...]; a field not given is a missing string) and show it")]
        private static unsafe int Transaction(string[] args)
        {
            var fields = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                if (split <= 0 || Array.IndexOf(Bridge.TxnFields, arg.Substring(0, split)) < 0 && arg.Substring(0, split) != "Notes")
                {
                    Console.Error.WriteLine("not a string field of the item: " + arg);
                    return 2;
                }
                fields[arg.Substring(0, split)] = arg.Substring(split + 1);
            }
            // As the host did: the bridge builds the item from the strings, the pane's add takes it.
            Module1.LeftNavPaneViewModel* pane = Bridge.NewLeftPane();
            bool added;
            QBTransaction transaction = Bridge.HandAlert(pane, "add", fields, out added);
            Console.WriteLine("valid: " + transaction.IsValidStr + ", due transaction: " + transaction.IsValidDueTxn + ", still due: " + transaction.IsTransactionDue() + ", in the alerts pane: " + added);
            Console.WriteLine("type: " + LeftNavBarTypeConverters.ConvertQBTransactionTYPE2String(transaction.TxnType) + ", heading: " + LeftNavBarTypeConverters.GetLocalizedTransactionDisplayname(transaction.TxnType));
            Console.WriteLine("tree: " + transaction.GetStateLevelId() + " / " + transaction.GetTypeLevelId() + " / " + transaction.GetLeafLevelId() + ", sort " + transaction.GetSortingIndex());
            Console.WriteLine("text: [" + transaction + "]");
            return Bridge.EndLeftPane(pane);
        }
    }
}
