/*
 * Collapses ribbon groups that have nothing visible to show once their tab has loaded. Setting the
 * attached CollapseEmptyGrp value to true on a RibbonTab subscribes to the tab's Loaded event, and
 * setting it to false unsubscribes. Values set on other elements are ignored. On load, the handler
 * walks the tab's items and hides each RibbonGroup in which no item is a Grid or a visible
 * Control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace QBFormNavBar.ImageProperty
{
    public static class EmptyGrpCollapseBehavior
    {
        #region CollapseEmptyGrpProperty

        public static readonly DependencyProperty CollapseEmptyGrpProperty =
           DependencyProperty.RegisterAttached(
              "CollapseEmptyGrp",
              typeof(bool),
              typeof(EmptyGrpCollapseBehavior),
              new FrameworkPropertyMetadata(false, OnCollapseEmptyGrpChanged));

        public static bool GetCollapseEmptyGrp(DependencyObject d)
        {
            return (bool)d.GetValue(CollapseEmptyGrpProperty);
        }
        public static void SetCollapseEmptyGrp(DependencyObject d, bool value)
        {
            d.SetValue(CollapseEmptyGrpProperty, value);
        }

        private static void OnCollapseEmptyGrpChanged(
           DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RibbonTab tabControl = d as RibbonTab;
            if (tabControl == null)
                return;

            if (!(e.NewValue is bool))
                return;


            if ((bool)e.NewValue == true)
            {
                // Delegates compare by target and method, so the new handler instance created on
                // the false branch still removes this subscription.
                tabControl.Loaded += new RoutedEventHandler(OnRibbonTabLoaded);
            }
            else
            {
                tabControl.Loaded -= new RoutedEventHandler(OnRibbonTabLoaded);
            }

        }

        private static void OnRibbonTabLoaded(object sender, RoutedEventArgs e)
        {
            RibbonTab ribbonTab = e.Source as RibbonTab;
            bool isAllChildCollapse = true;
            if (ribbonTab != null)
            {
                foreach (object item in (ribbonTab as ItemsControl).Items)
                {
                    // This resets for each group, so a visible child in one group does not keep
                    // later groups shown.
                    isAllChildCollapse = true;
                    RibbonGroup ribbonGroup = item as RibbonGroup;
                    if (ribbonGroup != null)
                    {
                        foreach (object subItem in (ribbonGroup as ItemsControl).Items)
                        {
                            Control control = subItem as Control;
                            // A Grid is not a Control, so it is checked on its own. Items that are
                            // neither, such as plain data objects, count as hidden.
                            if ((subItem is Grid) || (control != null && control.Visibility == Visibility.Visible))
                            {
                                isAllChildCollapse = false;
                                break;
                            }
                        }
                        if (isAllChildCollapse)
                        {
                            // An empty group, or one holding only Hidden or Collapsed controls, is
                            // collapsed here, and nothing in this class makes it visible again.
                            ribbonGroup.Visibility = Visibility.Collapsed;
                        }
                    }

                }
            }
        }
        #endregion
    }
}
