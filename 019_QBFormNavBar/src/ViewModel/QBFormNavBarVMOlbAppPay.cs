/*
 * Exposes the apply-payment form's ribbon controls as ControlData properties, each looked up by
 * its string resource key through getControlDataObj on every read. UpdateData takes a
 * semicolon-separated key=value state string and applies each recognised entry to enabled state,
 * labels, tooltips, visibility and icons. It then hands the same string to the base class.
 * ShowPrintCrMemoMenuItem is a separate path that sets the print credit memo item's visibility
 * from FormsFeaturesBridge instead of from a state string.
 */
using System;
using System.Windows;

using QBFormNavBar.Model;
using QBFormNavBar.Properties;

namespace QBFormNavBar.ViewModel
{
    public class QBFormNavBarVMOlbAppPay : QBFormNavBarVMBase
    {
        #region Constructor

        /// <summary>
        /// Passes the ribbon control straight to the base class; this type declares no fields of
        /// its own, so every property below reads through the base.
        /// </summary>
        public QBFormNavBarVMOlbAppPay(BaseRibbonControl val)
            : base(val)
        {
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Data for the FindCustOrInv button
        /// </summary>
        public ControlData FindCustOrInv
        {
            get
            {
                return base.c.getControlDataObj(StringResources.KeyFindCustOrInvButton);
            }
        }
        
        /// <summary>
        /// Data for the Autoapply payment button
        /// </summary>
        public ControlData AutoApplyPayment
        {
            get
            {
                return base.c.getControlDataObj(StringResources.KeyAutoApplyPaymentButton);
            }
        }

        /// <summary>
        /// Data for the Discount &amp; Credit button
        /// </summary>
        public ControlData DiscountsCredits
        {
            get
            {
                return base.c.getControlDataObj(StringResources.KeyDiscountsCreditsButton);
            }
        }

        /// <summary>
        /// Data for Print credit memo from Apply Payment form
        /// </summary>
        public ControlData PrnCrMemo
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyPrintCreditMemo);
            }
        }

        /// <summary>
        /// Menu item data for the transaction history entry, fetched by its resource key on each
        /// read rather than cached.
        /// </summary>
        public ControlData TxnHisOlbAppPay
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyTxnHistoryOlbAppPayMenuItem);
            }
        }

        public ControlData OnlinePayOlbAppPay
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyOnlinePayReceiptOlbAppPayMenuItem);
            }
        }

        public ControlData EnablePayment
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyEnablePaymentButton);
            }
        }

        public void ShowPrintCrMemoMenuItem()
        {
            // The cast assumes the print credit memo entry is a MenuItemData, because the
            // visibility writes below go through this variable.
            MenuItemData data = PrnCrMemo as MenuItemData;

            var showCrMemoMenuItem = FormsFeaturesBridge.GetPrintCreditMemoStatus();

            // A true status shows the item, and anything else collapses it; in WPF, Collapsed also
            // removes the item from layout rather than leaving a blank gap.
            if (showCrMemoMenuItem == true)
            {
                data.Visibility = Visibility.Visible;
            }

            else
            {
                data.Visibility = Visibility.Collapsed;
            }
        }
 
        #endregion

        #region Update Data and Update Preference

        /// <summary>
        /// Applies a state string such as "AppPayAutoAppPayButtonState=1;ShowPrintCrMemo=0" to this
        /// form's controls. Keys are matched case-sensitively, and keys not listed below are left
        /// for the base class.
        /// </summary>
        public override void UpdateData(string propertyStr)
        {
            // Cast once up front so that every entry in the string updates the same objects. The
            // enable and label cases use these without a null check, so those keys need the
            // matching control to be ButtonData.
            ButtonData toolTipApply = AutoApplyPayment as ButtonData;
            ButtonData toolTipDiscounts = DiscountsCredits as ButtonData;
            ButtonData toolTipEnable = EnablePayment as ButtonData;
            ButtonData toolTipProcessPay = ProcessPayReceipt as ButtonData;
            string[] propArray, values;
            short val = 0;

            char[] splitChars = { ';' };
            // Splitting on ';' yields empty pieces for a trailing or doubled separator; the length
            // check below skips them.
            propArray = propertyStr.Split(splitChars);

            foreach (string propStr in propArray)
            {
                values = propStr.Split('=');
                // Entries that do not split into exactly two parts on '=', such as "a=1=2" or
                // "flag", are skipped silently.
                if (propStr.Length != 0 && values.Length == 2)
                {
                    // short.Parse throws on a non-numeric or out-of-range value such as "abc" or
                    // "40000", which ends the whole update before the base call. Any non-zero
                    // value, including a negative one, counts as on.
                    val = short.Parse(values[1]);
                    switch (values[0])
                    {
                        // A value such as 1 or -1 enables the auto-apply button and 0 disables it.
                        // If the key appears twice in one string, the later entry wins.
                        case "AppPayAutoAppPayButtonState":
                            if (val != 0)
                            {
                                toolTipApply.IsEnabled = true;
                                break;
                            }
                            else
                                toolTipApply.IsEnabled = false;
                            break;
                        case "AppPayDisCreditButtonState":
                            if (val != 0)
                            {
                                toolTipDiscounts.IsEnabled = true;
                                break;
                            }
                            else
                                toolTipDiscounts.IsEnabled = false;
                            break;
                        // Switches the auto-apply button between two forms: non-zero gives the
                        // auto-apply label and icon, and 0 gives the unapply label and icon. The
                        // icons are WPF pack URIs into this assembly's Resources/Images folder.
                        case "AutoAppPaymentButtonText":
                            if (val != 0)
                            {
                                toolTipApply.Label = StringResources.LabelAutoApplyPaymentButton;
                                toolTipApply.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_autoapplypmnt_20.ico", UriKind.Relative);
                            }
                            else
                            {
                                toolTipApply.Label = StringResources.LabelUnApplyPaymentButton;
                                toolTipApply.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_autounapplypmnt_20.ico", UriKind.Relative);
                            }
                            break;
                        case "ShowPrintCrMemo":
                            var crMemoMenuItem = PrnCrMemo as MenuItemData;
                            // Same show/collapse rule as ShowPrintCrMemoMenuItem, but driven by
                            // the state string instead of the feature bridge.
                            var show = val != 0 ? true : false;
                            if (PrnCrMemo != null)
                            {
                                if (show == true)
                                {
                                    crMemoMenuItem.Visibility = Visibility.Visible;
                                }

                                else
                                {
                                    crMemoMenuItem.Visibility = Visibility.Collapsed;
                                }
                            }
                            break;
                        // Acts only when the enable-payment entry exists; non-zero shows it and 0
                        // collapses it.
                        case "ShowEnableDisablePayment":
                            if (EnablePayment != null)
                            {
                                if (val != 0)
                                {
                                    toolTipEnable.Visibility = Visibility.Visible;
                                }

                                else
                                {
                                    toolTipEnable.Visibility = Visibility.Collapsed;
                                }
                            }
                            break;
                        // Non-zero sets the enable wording, tooltip and icon, and 0 sets the
                        // disable ones. In both branches the tooltip title is kept equal to the
                        // label.
                        case "SetTextDisablePayment":
                            if (EnablePayment != null)
                            {
                                if (val != 0)
                                {
                                    toolTipEnable.Label = StringResources.LabelEnablePaymentButton;
                                    toolTipEnable.ToolTipDescription = StringResources.ToolTipEnablePaymentdesc;
                                    toolTipEnable.ToolTipTitle = StringResources.LabelEnablePaymentButton;
                                    toolTipEnable.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_EnablePayment_20.ico", UriKind.Relative);
                                }
                                else
                                {
                                    toolTipEnable.Label = StringResources.LabelDisablePaymentButton;
                                    toolTipEnable.ToolTipDescription = StringResources.ToolTipDisablePaymentdesc;
                                    toolTipEnable.ToolTipTitle = StringResources.LabelDisablePaymentButton;
                                    toolTipEnable.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_DisablePayment_20.ico", UriKind.Relative);
                                }
                            }
                            break;
                        // Non-zero relabels the process payment receipt button as the
                        // authorization receipt button with its own icon; 0 restores the process
                        // payment label and icon.
                        case "ShowAuthorizationReceipt":
                            if (ProcessPayReceipt != null)
                            {
                                if (val != 0)
                                {
                                    toolTipProcessPay.Label = StringResources.LabelAuthorizationReceiptButton;
                                    toolTipProcessPay.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_AuthorizeReceipt_20.ico", UriKind.Relative);
                                }
                                else
                                {
                                    toolTipProcessPay.Label = StringResources.LabelProcessPayReceiptButton;
                                    toolTipProcessPay.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_processpayment_20.ico", UriKind.Relative);
                                }
                            }
                            break;
                    }
                }

            }

            // The full string, including the keys handled above, is passed on so the base class
            // can apply its own entries after these.
            base.UpdateData(propertyStr);
        }

        #endregion
    }
}
