using System;
using LeftNavigationPane.AlertsAndNotifications.Converters;
using LeftNavigationPane.AlertsAndNotifications.Model;

namespace Host.Commands
{
    /// <summary>
    /// The left navigation pane's alerts: the host hands over a due transaction or To Do as strings.
    /// </summary>
    internal static class LeftPane
    {
        [Command("leftpane-transaction", "Field=value ...  build an alerts-pane item from host strings (TxnTypeStr=BILL QBUniqueID=42 FullName=... BalanceRemaining=... DueDateStr=yyyy-MM-dd PaidStr=Open ...) and show it")]
        private static int Transaction(string[] args)
        {
            // As the host's wrapper did: an empty item, then one setter per field it holds.
            var transaction = new QBTransaction();
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                var property = split > 0 ? typeof(QBTransaction).GetProperty(arg.Substring(0, split)) : null;
                if (property == null || property.PropertyType != typeof(string))
                {
                    Console.Error.WriteLine("not a string field of the item: " + arg);
                    return 2;
                }
                try
                {
                    property.SetValue(transaction, arg.Substring(split + 1));
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Console.WriteLine("the item refuses " + arg + ": " + e.InnerException.Message);
                    transaction.ObjectConstructed = false;
                }
            }
            Console.WriteLine("valid: " + transaction.IsValidStr + ", due transaction: " + transaction.IsValidDueTxn + ", still due: " + transaction.IsTransactionDue());
            Console.WriteLine("type: " + LeftNavBarTypeConverters.ConvertQBTransactionTYPE2String(transaction.TxnType) + ", heading: " + LeftNavBarTypeConverters.GetLocalizedTransactionDisplayname(transaction.TxnType));
            Console.WriteLine("tree: " + transaction.GetStateLevelId() + " / " + transaction.GetTypeLevelId() + " / " + transaction.GetLeafLevelId() + ", sort " + transaction.GetSortingIndex());
            Console.WriteLine("text: [" + transaction + "]");
            return 0;
        }
    }
}
