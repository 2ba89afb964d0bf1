using ManagedCommon.WPF.MVVM;

namespace QBMoneyBar.Items
{
    /// <summary>
    /// Base of the email window's items; each announces its changed properties to the view.
    /// </summary>
    public abstract class EmailBaseItem : ViewModelBase
    {
    }

    internal abstract class EmailSubjectBase
    {
    }

    internal abstract class EmailBodyBase
    {
    }

    public enum TransactionSortCriteria
    {
        AmountDue,
        CreateDate
    }
}
