using System.Linq;
using ManagedCommon.Utils;
using QBMoneyBar.Model;

namespace QBMoneyBar.Utils
{
    internal static class DelimitedStringGenerator
    {
        /// <summary>
        /// The record numbers of the customers with ticked transactions, comma separated, e.g. "12,15".
        /// </summary>
        public static string GenerateDelimitedString(EmailCModelXml model)
        {
            return string.Join(",", model.EmailGroups.Where(g => g.TransactionsToSend > 0).Select(g => IntConverter.Convert(g.RecNum)));
        }
    }
}
