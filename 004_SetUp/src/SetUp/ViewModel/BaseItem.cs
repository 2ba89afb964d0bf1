namespace SetUp.ViewModel
{
    /// <summary>
    /// Base of the setup-tasks rows; each property setter announces its change to the grid.
    /// </summary>
    public abstract class BaseItem : ManagedCommon.WPF.MVVM.ViewModelBase
    {
    }
}
