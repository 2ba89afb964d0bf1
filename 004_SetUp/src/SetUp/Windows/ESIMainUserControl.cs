using System;
using System.Windows;
using SetUp.ViewModel;

namespace SetUp.Windows
{
    /// <summary>
    /// The express setup interview, shown modally over the host's window with the setup data the host
    /// gave the quick setup view model.
    /// </summary>
    public class ESIMainUserControl : Window
    {
        public ESIMainUserControl(IntPtr parent)
        {
            QBParent = parent;
            DataContext = QuickSetupViewModel.Instance;
        }

        public IntPtr QBParent { get; }
    }
}
