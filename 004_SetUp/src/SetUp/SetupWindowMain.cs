using System;
using System.Windows;
using System.Windows.Interop;

namespace SetUp
{
    /// <summary>
    /// The setup window the host opens, owned by its window; the flags say whether the QuickBooks pad
    /// opens after setup and whether setup starts with importing leads.
    /// </summary>
    public class SetupWindowMain : Window
    {
        public SetupWindowMain(bool launchQBPadLater)
            : this(launchQBPadLater, false)
        {
        }

        public SetupWindowMain(bool launchQBPadLater, bool launchImportLeads)
        {
            LaunchQBPadLater = launchQBPadLater;
            LaunchImportLeads = launchImportLeads;
        }

        public bool LaunchQBPadLater { get; }

        public bool LaunchImportLeads { get; }

        public IntPtr QBParent
        {
            get { return new WindowInteropHelper(this).Owner; }
            set { new WindowInteropHelper(this).Owner = value; }
        }
    }
}
