/*
 * Lets a left mouse press on an Image call SuperMaxMode on the QBFormNavBarVMBase held in the
 * image's DataContext. Setting the attached MouseLeftButtonDown value to true on an Image
 * subscribes the handler, and setting it to false removes it. Other targets and non-bool values
 * are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using QBFormNavBar.ViewModel;

namespace QBFormNavBar.ImageProperty
{
    public static class ImagePropertyOnSuperMaxMode
    {
        #region MouseLeftButtonDown

        public static readonly DependencyProperty MouseLeftButtonDownProperty =
           DependencyProperty.RegisterAttached(
              "MouseLeftButtonDown",
              typeof(bool),
              typeof(ImagePropertyOnSuperMaxMode),
              new FrameworkPropertyMetadata(false, OnMouseLeftButtonDownChanged));

        public static bool GetMouseLeftButtonDown(DependencyObject d)
        {
            return (bool)d.GetValue(MouseLeftButtonDownProperty);
        }
        public static void SetMouseLeftButtonDown(DependencyObject d, bool value)
        {
            d.SetValue(MouseLeftButtonDownProperty, value);
        }

        private static void OnMouseLeftButtonDownChanged(
           DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Image imageControl = d as Image;
            if (imageControl == null)
                return;

            if (!(e.NewValue is bool))
                return;


            // The changed callback runs only when the value actually changes, so assigning true
            // twice in a row does not stack two handlers. A true, false, true sequence ends with
            // exactly one.
            if ((bool)e.NewValue == true)
            {
                imageControl.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(OnMouseLeftButtonDown);
            }
            else
            {
                imageControl.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(OnMouseLeftButtonDown);
            }

        }

        private static void OnMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            Image image = sender as Image;
            if (image != null)
            {
                // The view model is looked up on every press, so a DataContext that changes after
                // the handler was attached is picked up.
                QBFormNavBarVMBase qBFormCenterWindowVM = image.DataContext as QBFormNavBarVMBase;
                qBFormCenterWindowVM.SuperMaxMode();
            }
        }
        #endregion
    }

}
