/*
 * Drives the company home-base window from a shared view model and a proxy object. The constructor
 * binds the view model's company info as DataContext before the markup loads. On load, the window
 * shows the first six entitlements and starts a background entitlement refresh. When that refresh
 * finishes, the company data is reloaded and all boxes are rewritten. A window offset, currPtr,
 * walks through the entitlement list six entries at a time, one step per back or forward click.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using QBHomeBase.ViewModel;
using SetUp.Utils;
using System.Windows.Threading;

namespace QBHomeBase.View
{
    /// <summary>
    /// Interaction logic for HomeBaseView.xaml
    /// </summary>
    public partial class HomeBaseView : Window
    {
        /// <summary>
        /// Shared instance from HomeBaseViewModel.Instance. Every method here reads _cmpInfo
        /// through it.
        /// </summary>
        private HomeBaseViewModel _homeBaseModel;
        private ProxyToQB m_ProxyQB;
        /// <summary>
        /// Index of the entitlement shown in the first slot. It stays between 0 and the count minus
        /// 6 whenever the list has more than six entries.
        /// </summary>
        int currPtr;

        #region Constructor

        public HomeBaseView()
        {
            _homeBaseModel = HomeBaseViewModel.Instance;
            // Set before InitializeComponent so bindings in the markup find the company info as
            // soon as elements are created.
            DataContext = _homeBaseModel._cmpInfo;
            currPtr = 0;
            m_ProxyQB = new ProxyToQB();
            InitializeComponent();
            PreviewKeyDown += HandleEsc;

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Copies company, legal and product fields by direct Text assignment, then redraws the
        /// entitlements without resetting currPtr.
        /// </summary>
        public void UpdateControls()
        {
            compInfoWebsite.Text = _homeBaseModel._cmpInfo.CompWebsite;
            compName.Text = _homeBaseModel._cmpInfo.CompName;
            compInfoAddr.Text = _homeBaseModel._cmpInfo.CompAddr;
            compInfoEmail.Text = _homeBaseModel._cmpInfo.CompEmail;
            comInfoPhone.Text = _homeBaseModel._cmpInfo.CompPhoneNum;
            compInfoFax.Text = _homeBaseModel._cmpInfo.CompFaxNum;

            legalName.Text = _homeBaseModel._cmpInfo.LegalName;
            legalAddr.Text = _homeBaseModel._cmpInfo.LegalAddr;
            taxId.Text = _homeBaseModel._cmpInfo.TaxId;
            ssnId.Text = _homeBaseModel._cmpInfo.SSNId;
            incomeTaxForm.Text = _homeBaseModel._cmpInfo.IncomeTaxFormNum;
            incometaxyear.Text = _homeBaseModel._cmpInfo.IncomeTaxYear;
            payrollContact.Text = _homeBaseModel._cmpInfo.PayrollContact;

            qbVersion.Text = _homeBaseModel._cmpInfo.QBVersion;
            qbLicNum.Text = _homeBaseModel._cmpInfo.QBLicenseNum;
            qbProdNum.Text = _homeBaseModel._cmpInfo.QBProductNum;
            qbReg.Text = _homeBaseModel._cmpInfo.QBRegistration;
            qbEntitledTo.Text = _homeBaseModel._cmpInfo.QBEntitledTo;
            UpdateSubscriptions();
        }
        #endregion

        #region Event Handlers
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // The command string is passed through to the proxy object as it stands.
            m_ProxyQB.ExecQBCommand("qbw:company_info");
        }

        void Manage_Click(object sender, RoutedEventArgs e)
        {
            m_ProxyQB.ExecQBCommand(SetUp.Utils.ESIUtility.GetQBHAPId("HAP_COMPANY_ACCT_INFO"));
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void forward_Click(object sender, RoutedEventArgs e)
        {
            // For example, with 9 entitlements currPtr can reach 3, showing entries 3 to 8. With
            // six or fewer the condition is never true.
            if (currPtr < _homeBaseModel._cmpInfo.Entitlements.Count() - 6)
            {
                currPtr += 1;
                UpdateSubscriptions();
            }
        }

        private void backward_Click(object sender, RoutedEventArgs e)
        {
            if (currPtr > 0)
            {
                currPtr -= 1;
                UpdateSubscriptions();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_homeBaseModel._cmpInfo.Entitlements.Count() > 6)
            {
                backBtn.Visibility = Visibility.Visible;
                forwardBtn.Visibility = Visibility.Visible;
            }
            // Hides the account section and shifts canvas3 up when no account email is known.
            if (_homeBaseModel._cmpInfo.IntuitAcctEmail.Length == 0)
            {
                canvas3.Margin = new Thickness(canvas2.Margin.Left, canvas2.Margin.Top, canvas2.Margin.Right, canvas2.Margin.Bottom);
                canvas2.Visibility = Visibility.Hidden;
            }
            UpdateSubscriptions();
            var worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                try
                {
                    // Exceptions are swallowed, so the completion handler runs whether or not this
                    // refresh succeeded.
                    m_ProxyQB.SynchRefreshEntitlements();
                }
                catch (Exception) { }
            };
            // BackgroundWorker raises this on the thread that started it, here the UI thread, so
            // the handler can update controls directly.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                m_ProxyQB.RefreshCompanyData();
                _homeBaseModel._cmpInfo.HasRefreshCompleted = "true";
                UpdateControls();
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Hides every slot, then fills up to six from currPtr, greying disabled entries and
        /// marking chains of linked entries.
        /// </summary>
        private void UpdateSubscriptions()
        {
            var textboxes = new TextBox[] { entitlementBox1, entitlementBox2, entitlementBox3, entitlementBox4, entitlementBox5, entitlementBox6 };
            var textblocks = new TextBlock[] { entitlementLbl1, entitlementLbl2, entitlementLbl3, entitlementLbl4, entitlementLbl5, entitlementLbl6 };
            var rectangles = new Rectangle[] { rectangle2, rectangle3, rectangle4, rectangle5, rectangle6 };
            foreach (Rectangle i in rectangles)
            {
                i.Visibility = Visibility.Hidden;
            }
            foreach (TextBox i in textboxes)
            {
                i.Visibility = Visibility.Hidden;
                i.BorderThickness = new Thickness(1);
            }
            foreach (TextBlock i in textblocks)
            {
                i.Visibility = Visibility.Hidden;
            }
            BrushConverter bc = new BrushConverter();
            int idx = 0;
            int q = currPtr;
            bool flag = false;
            // Stops at the list end or after six slots, whichever comes first.
            while (q < _homeBaseModel._cmpInfo.Entitlements.Count() && idx < textboxes.Count())
            {
                var itm = _homeBaseModel._cmpInfo.Entitlements[q];
                textboxes[idx].Text = itm.EntitlementName;
                textblocks[idx].Text = itm.EntitlementDesc;
                textblocks[idx].ToolTip = itm.EntitlementDesc;
                textboxes[idx].Visibility = Visibility.Visible;
                textblocks[idx].Visibility = Visibility.Visible;
                if (itm.EntitlementEnabled == "true")
                {
                    textboxes[idx].Foreground = (Brush)bc.ConvertFrom("#FF323232");
                    textboxes[idx].BorderBrush = (Brush)bc.ConvertFrom("#FFdadada");
                    textblocks[idx].Foreground = (Brush)bc.ConvertFrom("#FF323232");
                }
                else
                {
                    textboxes[idx].Foreground = (Brush)bc.ConvertFrom("#FFcacaca");
                    textboxes[idx].BorderBrush = (Brush)bc.ConvertFrom("#FFdadada");
                    textblocks[idx].Foreground = (Brush)bc.ConvertFrom("#FFcacaca");
                }
                // A linked entry in the first slot shows no connector, because its predecessor is
                // off screen.
                if (itm.EntitlementLinkId == "LinkToPrevious" && idx > 0)
                {
                    rectangles[idx - 1].Visibility = Visibility.Visible;
                }
                // Thickens the previous box when it is the last of a linked chain or part of one.
                // For example, with A, B and C linked to their predecessors and D not, A, B and C
                // each end up with a width-4 border once D is processed.
                if (flag && itm.EntitlementLinkId != "LinkToPrevious" && idx > 0)
                {
                    textboxes[idx - 1].BorderThickness = new Thickness(4);
                    textboxes[idx - 1].BorderBrush = (Brush)bc.ConvertFrom("#FFCCCCCC");
                    flag = false;
                }
                else if (itm.EntitlementLinkId == "LinkToPrevious" && idx > 0)
                {
                    textboxes[idx - 1].BorderThickness = new Thickness(4);
                    textboxes[idx - 1].BorderBrush = (Brush)bc.ConvertFrom("#FFCCCCCC");
                    flag = true;
                }
                idx++;
                q++;
            }
            if (currPtr > 0)
            {
                backBtn.IsEnabled = true;
            }
            else
            {
                backBtn.IsEnabled = false;
            }
            // Uses the same bound as forward_Click, so the button is enabled exactly when a
            // further step is allowed.
            if (currPtr + textboxes.Count() < _homeBaseModel._cmpInfo.Entitlements.Count())
            {
                forwardBtn.IsEnabled = true;
            }
            else
            {
                forwardBtn.IsEnabled = false;
            }
        }
        #endregion
    }
}
