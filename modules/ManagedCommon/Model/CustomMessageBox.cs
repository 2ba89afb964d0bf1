namespace ManagedCommon.Model
{
    using System.Windows;

    /// <summary>
    /// The common message box of the parts. The one-argument form serves the WinForms windows and
    /// touches no WPF type; the form with buttons answers the WPF views.
    /// </summary>
    public static class CustomMessageBox
    {
        public static void Show(string messageText)
        {
            System.Windows.Forms.MessageBox.Show(messageText);
        }

        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(messageText, caption, button);
        }
    }
}
