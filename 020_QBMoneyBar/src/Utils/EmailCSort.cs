/*
 * Sorts the consolidated-email view's list of email groups, and defines hooks for sorting the
 * transactions inside each group. EmailCSortBase.Process checks the requested direction, then
 * calls ResetSortSettings before ApplySort. SortOnName fills those hooks: it takes the shared view
 * model from the wrapper singleton and hands its EmailGroupCollectionView to
 * SortEmailGroupStrategy. That strategy stores a direction and a criteria, builds an
 * EmailGroupSort comparer from them and installs it as the view's custom sort. An exception inside
 * Process is traced and the view model is told to reset.
 */
using System;

using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;

using ManagedCommon.Utils;

using QBMoneyBar.Compare;
using QBMoneyBar.Items;
using QBMoneyBar.ViewModel;

using ManagedCommon.Utils.Tracing;

namespace QBMoneyBar.Utils
{
    /// <summary>
    /// this class is the abstract base class that encapsulates the sort functionality
    /// sort functionality consists of two steps
    /// ResetSortSettings is reset the sort related settings
    /// ApplySort is applying the sort
    /// </summary>
    internal abstract class EmailCSortBase
    {
        /// <summary>
        /// set the ui indicators and environment variables to initial state
        /// </summary>
        protected abstract void ResetSortSettings();

        /// <summary>
        /// apply the sort
        /// </summary>
        protected abstract void ApplySort(bool? ascending);

        /// <summary>
        /// Template method: subclasses supply the two steps, and this method fixes their order and
        /// the error handling around them.
        /// </summary>
        public void Process(bool? ascending)
        {
            try
            {
                // a click on the header without a sort direction does nothing
                if (ascending != null)
                {
                    // Reset runs first so that ApplySort works with whatever it leaves behind; for
                    // SortOnName that is a freshly read view model reference.
                    ResetSortSettings();

                    ApplySort(ascending);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.ToString());
                // The exception is not rethrown. Its full text is traced and a "ResetViewModel"
                // property-change notification is raised on the shared view model, so a failed
                // sort ends here rather than in the caller.
                QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.TriggerPropertyChangedNotification("ResetViewModel");
            }
        }
    }

    #region ==================3==================
    /// <summary>
    /// Sorts the email groups by customer name, using the view model held by the wrapper singleton.
    /// </summary>
    internal class SortOnName : EmailCSortBase
    {
        QBMoneyBarEmailCViewModelWrapper.QBMoneyBarEmailCViewModel mvm;

        public SortOnName()
        {
            mvm = QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel;
        }

        /// <summary>
        /// Re-reads the singleton's view model on every sort, so a view model replaced after this
        /// object was built is still the one that gets sorted.
        /// </summary>
        protected override void ResetSortSettings()
        {
            mvm = QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel;
        }

        protected override void ApplySort(bool? ascending)
        {
            SortEmailGroupStrategy sort = new SortEmailGroupStrategy();
            // ascending.Value cannot throw here because Process only calls ApplySort with a
            // non-null direction; "Name" selects ListSortCriteria.Name in SortEmailGroupStrategy.
            sort.Sort(mvm.EmailGroupCollectionView, "Name", ascending.Value);
        }
    }
    #endregion

    #region ==================2==================

    // This class sorts the tranactions in the email group transactions
    internal abstract class SortEmailGroupTxnStrategyBase
    {
        protected abstract void SortOnAmount(EmailGroup emailGroup, CollectionView cv, string criteria, bool ascending);

        protected abstract void SortOnCreateDate(EmailGroup emailGroup, CollectionView cv, string criteria, bool ascending);

        /// <summary>
        /// Visits every EmailGroup in the view and dispatches on the exact criteria string.
        /// "Amount" and "CreateDate" call their hook once per group; any other value leaves all
        /// groups untouched.
        /// </summary>
        public virtual void Sort(CollectionView cv, string criteria, bool ascending)
        {
            foreach (EmailGroup emailGroup in cv)
            {
                if (criteria == "Amount")
                {
                    SortOnAmount(emailGroup, cv, criteria, ascending);
                }
                else if (criteria == "CreateDate")
                {
                    SortOnCreateDate(emailGroup, cv, criteria, ascending);
                }
            }
        }
    }
    #endregion

    #region ==================1==================

    internal abstract class SortEmailGroupBase
    {
        protected abstract void SetSortDirection(bool ascending);

        protected abstract void SetSortCriteria(string criteria);

        protected abstract void DoSort(CollectionView cv);

        /// <summary>
        /// Order matters: DoSort reads the direction and criteria that the two setters store, so
        /// both must be set before it runs.
        /// </summary>
        public void Sort(CollectionView cv, string criteria, bool ascending)
        {
            SetSortDirection(ascending);
            SetSortCriteria(criteria);
            DoSort(cv);
        }
    }

    internal class SortEmailGroupStrategy : SortEmailGroupBase
    {
        public SortEmailGroupStrategy()
        {
        }

        /// <summary>
        /// true gives Ascending and false gives Descending.
        /// </summary>
        protected override void SetSortDirection(bool ascending)
        {
            SortDirection = ListSortDirection.Ascending;

            if (ascending == false)
            {
                SortDirection = ListSortDirection.Descending;
            }
        }

        /// <summary>
        /// Only the exact string "Name" selects Name; every other criteria, including "Amount" or
        /// null, falls back to Balance.
        /// </summary>
        protected override void SetSortCriteria(string criteria)
        {
            SortCriteria = ListSortCriteria.Balance;

            switch (criteria)
            {
                case "Name":
                    SortCriteria = ListSortCriteria.Name;
                    break;
            }
        }

        protected override void DoSort(CollectionView cv)
        {
            // The wait cursor covers the comparer swap and the refresh, and is cleared afterwards
            // by setting the override back to null.
            Mouse.OverrideCursor = Cursors.Wait;

            // The default view is cast to ListCollectionView because CustomSort exists only on
            // that type; any other view type makes this cast throw InvalidCastException.
            ListCollectionView collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(cv);

            EmailGroupSort sort = new EmailGroupSort(SortDirection, SortCriteria);

            // Assigning CustomSort replaces any earlier comparer, so each call sorts by one
            // criteria only; Refresh then reorders the items through the new comparer.
            collectionView.CustomSort = sort;

            cv.Refresh();

            Mouse.OverrideCursor = null;
        }

        private ListSortDirection SortDirection
        {
            get;
            set;
        }

        private ListSortCriteria SortCriteria
        {
            get;
            set;
        }
    }
    #endregion
}
