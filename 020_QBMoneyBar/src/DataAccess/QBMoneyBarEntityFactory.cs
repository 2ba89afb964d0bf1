namespace QBMoneyBar.DataAccess
{
    using System;
    using System.Collections.Generic;
    using QBMoneyBar.Model;

    public static class QBMoneyBarEntityFactory
    {
        private static readonly QBMoneyBarEntityData _estimateEntityData = new QBMoneyBarEntityData();

        public static QBMoneyBarEntityData QBMoneyBarEstimateEntityData
        {
            get { return _estimateEntityData; }
        }
    }

    /// <summary>
    /// The money bar's cache of income transactions, one per TransId, kept in step with the host's
    /// adds, changes and deletes; the money bar recounts when it changes.
    /// </summary>
    public class QBMoneyBarEntityData
    {
        public List<QBAllIncomeTransactionEntity> Transactions { get; } = new List<QBAllIncomeTransactionEntity>();

        public event EventHandler CacheListChanged;

        public void AddNewTxnEntity(QBAllIncomeTransactionEntity entity)
        {
            Transactions.RemoveAll(t => t.TransId == entity.TransId);
            Transactions.Add(entity);
            OnCacheListChanged();
        }

        public void UpdateTxnEntity(QBAllIncomeTransactionEntity entity)
        {
            int index = Transactions.FindIndex(t => t.TransId == entity.TransId);
            if (index >= 0)
            {
                Transactions[index] = entity;
                OnCacheListChanged();
            }
        }

        public void DeleteTxnEntity(long transId)
        {
            if (Transactions.RemoveAll(t => t.TransId == transId) > 0)
            {
                OnCacheListChanged();
            }
        }

        /// <summary>
        /// A transaction linked to cached ones changed in the host (an estimate was invoiced, an
        /// invoice paid), so the cached amounts and states are stale.
        /// </summary>
        public void RefreshCacheListOnLinkedTransChange()
        {
            OnCacheListChanged();
        }

        public void ReleaseMoneyBarEntityFactory()
        {
            Transactions.Clear();
        }

        private void OnCacheListChanged()
        {
            CacheListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
