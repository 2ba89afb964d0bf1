/*
 * Fixes a three-step pipeline for a list of income transactions. The input is read once, and is
 * replaced by the result of HandleUnsupportedTransactions only when HasUnsupportedTransactions
 * reports that unsupported entries exist. Whatever remains is then passed to
 * ProcessTransactionList.
 */
using System.Collections.Generic;
using QBMoneyBar.Model;
using QBMoneyBar.Resources;
using ManagedCommon.Utils.Tracing;
using System.Windows;

namespace QBMoneyBar.Utils
{
    internal abstract class IStoreTransactionBase
    {
        protected abstract IEnumerable<QBAllIncomeTransactionEntity> InputTransactionCollection
        {
            get;
        }

        protected abstract bool HasUnsupportedTransactions(IEnumerable<QBAllIncomeTransactionEntity> txCollection);

        protected abstract IEnumerable<QBAllIncomeTransactionEntity> HandleUnsupportedTransactions(IEnumerable<QBAllIncomeTransactionEntity> txCollection);

        protected abstract void ProcessTransactionList(IEnumerable<QBAllIncomeTransactionEntity> txCollection);

        public virtual void Process()
        {
            // The input property is read only once here, and that same sequence is given to the
            // check.
            IEnumerable<QBAllIncomeTransactionEntity> localTransactionCollection = InputTransactionCollection;

            if (HasUnsupportedTransactions(localTransactionCollection))
            {
                // When nothing unsupported is found, the handler is skipped and the original
                // sequence is processed unchanged.
                localTransactionCollection = HandleUnsupportedTransactions(localTransactionCollection);
            }

            ProcessTransactionList(localTransactionCollection);
        }
    }
}
