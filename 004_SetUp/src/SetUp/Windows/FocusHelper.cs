/*
 * Queues the focus call on the element's dispatcher at Input priority instead of focusing
 * immediately, so work already pending at higher priority runs first.
 */
using System.Windows;
namespace SetUp.Windows
{
    public static class FocusHelper
    {
        public static void Focus(UIElement element)
        {
            element.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
                                           new System.Threading.ThreadStart(() => element.Focus()));
        }

    }
}
