/*
 * Shows a DashboardViewModel by making it the control's DataContext, which bindings on the control
 * resolve against.
 */
namespace QBProActiveView.Dashboard.View
{
    using System.Windows.Controls;
    using QBProActiveView.DashBoard.ViewModel;

    /// <summary>
    /// The diagnostics dashboard's alert list.
    /// </summary>
    public class DashboardUserControl : UserControl
    {
        public DashboardUserControl(DashboardViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}
