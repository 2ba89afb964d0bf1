namespace LeftNavigationPane.LeftPaneCommon.ViewModel
{
    using System;
    using LeftNavigationPane.AlertsAndNotifications.Model;
    using LeftNavigationPane.Balances.Model;
    using LeftNavigationPane.OpenWindows.Model;
    using LeftNavigationPane.QBShortCuts.Model;
    using LeftNavigationPane.Reports.Model;

    /// <summary>
    /// Builds the left navigation pane's view models and empties its panes when the host cleans up.
    /// </summary>
    public static class LeftNavPaneBuilder
    {
        private static readonly LeftNavViewModel _leftNavViewModel = new LeftNavViewModel();
        private static readonly BalancesPaneViewModel _balancesPaneViewModel = new BalancesPaneViewModel();

        public static LeftNavViewModel GetLeftNavViewModel()
        {
            return _leftNavViewModel;
        }

        public static BalancesPaneViewModel GetBalancesPaneViewModel()
        {
            return _balancesPaneViewModel;
        }

        public static void Initialize()
        {
            _leftNavViewModel.IsInitialized = true;
        }

        public static void Cleanup()
        {
            AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().RemoveAll();
            QBShortcutsFactory.GetQBIconBarOperations().RemoveAll();
            AccountBalancesFactory.AccountBalancesOperations().ClearAll();
            ReportsPanefactory.GetQBFavoriteReportsOperations().RemoveAll();
            OpenWindowsModel.Instance.Items.Clear();
            _leftNavViewModel.IsInitialized = false;
        }
    }

    public enum LeftNavPane { None, OpenWindows }

    /// <summary>
    /// The pane as a whole: expanded or collapsed, and which of its panes is selected.
    /// </summary>
    public class LeftNavViewModel
    {
        public bool IsInitialized { get; set; }

        public bool IsWindowExpanded { get; set; }

        public LeftNavPane SelectedPane { get; private set; }

        public event EventHandler SelectedPaneChanged;

        public void DoSelectOpenWindowsPane()
        {
            SelectedPane = LeftNavPane.OpenWindows;
            SelectedPaneChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The balances pane's sort order, as the host's preference gives it.
    /// </summary>
    public class BalancesPaneViewModel
    {
        public int AccountListSortType { get; private set; }

        public void SetAccountListSortType(int sortType)
        {
            AccountListSortType = sortType;
        }
    }
}
