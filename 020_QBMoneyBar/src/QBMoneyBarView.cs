namespace QBMoneyBar
{
    using System.Windows.Controls;
    using QBMoneyBar.ViewModel;

    /// <summary>
    /// The money bar, shown in the host's window through the WPF bridge.
    /// </summary>
    public class QBMoneyBarView : UserControl
    {
        public QBMoneyBarView()
        {
            DataContext = QBMoneyBarViewModal.Instance;
        }
    }
}
