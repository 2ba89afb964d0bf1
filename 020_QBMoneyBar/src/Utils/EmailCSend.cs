using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

using ManagedCommon.Utils.Tracing;
using ManagedCommon.WPF.MVVM;

using QBMoneyBar.Commands;
using QBMoneyBar.Items;
using QBMoneyBar.ViewModel;

namespace QBMoneyBar.Utils
{
    /// <summary>
    /// this is our abstract class that encapsulates prepare and Send
    /// of the consolidated email command; the containing window is
    /// frozen while the command runs
    /// </summary>
    internal abstract class EmailCSendBase
    {
        protected abstract void PrepareQBCommand();

        protected abstract void Send();

        #region FreezeContainingWindow

        // This function gets a handle to the system menu.
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        // These are the Win32 methods we call through interop.
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        // These are the Win32 methods we call through interop.
        [DllImport("user32.dll")]
        private static extern int DrawMenuBar(IntPtr hwnd);

        private const UInt32 MF_BYCOMMAND = 0x00000000;
        private const UInt32 MF_GRAYED = 0x00000001;
        private const UInt32 SC_CLOSE = 0xF060;
        private const int WM_CLOSE = 0x10;
        private const UInt32 MF_ENABLED = 0x00000000;

        #endregion FreezeContainingWindow


        /// <summary>
        /// The command is prepared before the window is locked, so an error while preparing leaves
        /// the window usable.
        /// </summary>
        public void Process()
        {
            // Set the data to the MoneyBar prior to sending the email
            PrepareQBCommand();

            QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow.IsEnabled = false;
            // The Closing handler cancels the close while IsEnabled is false. Keyboard shortcuts
            // and the system menu would otherwise still close the window.
            QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow.Closing += new CancelEventHandler(Window_Closing);

            var source = PresentationSource.FromVisual(QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow) as HwndSource;
            // source is null if the window has no presentation source yet, and this line would
            // then throw. With a zero handle, nothing is locked and nothing is sent.
            if (source.Handle != IntPtr.Zero)
            {
                // Disable the close button
                IntPtr hMenu = GetSystemMenu(source.Handle, false);
                if (hMenu != IntPtr.Zero)
                    EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);

                // Update the window with disabled close button
                // to visibly notify the user
                DrawMenuBar(source.Handle);

                // Send the emails
                Send();

                QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow.IsEnabled = true;
                // Removing a new delegate instance works because delegates that point to the same
                // target and method compare equal.
                QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow.Closing -= new CancelEventHandler(Window_Closing);


                // Re-enable the close button
                if (hMenu != IntPtr.Zero)
                    EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_ENABLED);

                // Update the window with an Enable close button
                // to notify the user that the command completed
                DrawMenuBar(source.Handle);

            } // end if Source

        }


        /// <summary>
        /// When the parent is disabled, don't allow the MB window
        /// to close
        /// </summary>
        void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel.ConsolidatedEmailWindow.IsEnabled)
            {
                e.Cancel = true;
            }
        }

    }

    #region ============== 4 ======================
    class EmailSendingStrategy : EmailCSendBase
    {
        string _qbCommand;
        QBMoneyBarEmailCViewModelWrapper.QBMoneyBarEmailCViewModel ViewModel
        {
            get;
            set;
        }

        public EmailSendingStrategy()
        {
            ViewModel = QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel;
        }

        protected override void PrepareQBCommand()
        {
            string xml = DelimitedStringGenerator.GenerateDelimitedString(ViewModel.Model);
            _qbCommand = "qbw:moneybar_sendconsolidatedemail?" + xml;
        }

        protected override void Send()
        {
            ViewModel.RaiseQBCommand(_qbCommand, CommandKind.ExecuteQBCommand);
        }
    }
    #endregion
}
