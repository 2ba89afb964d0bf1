/*
 * Searches upward through the WPF visual tree for the nearest element of type T, counting the
 * starting element itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PaymentCenter.Utils
{
    public class VisualTreeHelperEx
    {
        public static T FindAncestorByType<T>(DependencyObject depObj)
             where T : DependencyObject
        {
            if (depObj == null) return null;

            if (depObj is T)
                return (T)depObj;
            T ret = null;


            // Recurses on the visual parent; the root's parent is null, so a failed search returns
            // null.
            ret = FindAncestorByType<T>(VisualTreeHelper.GetParent(depObj));

            return ret;
        }

    }
}
