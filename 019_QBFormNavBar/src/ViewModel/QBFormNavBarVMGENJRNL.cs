/*
 * Exposes ribbon controls for the GENJRNL form as ControlData properties and applies state strings
 * sent to it. UpdateData and UpdatePreference both read a semicolon-separated list of name=value
 * pairs and treat each integer value as a flag, nonzero meaning true. Each acts only on the names
 * it knows and ignores the rest. UpdateData then hands the whole string to the base class, while
 * UpdatePreference does not. The flags either switch the HideShowList button's label and icon or
 * collapse buttons, including several declared on the base view model.
 */
using System;
using QBFormNavBar.Model;
using QBFormNavBar.Properties;
using System.Windows;

namespace QBFormNavBar.ViewModel
{
    public class QBFormNavBarVMGENJRNL : QBFormNavBarVMBase
    {
        /// <summary>
        /// Passes the ribbon control straight to the base class, which supplies the member c that
        /// every property below reads from.
        /// </summary>
        public QBFormNavBarVMGENJRNL(BaseRibbonControl val) 
            : base(val)
        {
        }

        /// <summary>
        /// Each property calls c.getControlDataObj again on every read with a key from
        /// StringResources; nothing is cached here.
        /// </summary>
        public ControlData Reverse
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyReverseButton);
            }
        }

        public ControlData HideShowList
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyHideShowListButton);
            }
        }

        public ControlData ExportGJE
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyExportGJEMenuItem);
            }
        }

        public ControlData AdJurnEntries
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyAdJurnEntriesButton);
            }
        }

        public ControlData Enteredentires
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyEntriesEnteredMenuItem);
            }
        }

        public ControlData Today
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyTodayMenuItem);
            }
        }

        public ControlData LastMonth
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyLastMonthMenuItem);
            }
        }

        public ControlData LastFiscalQuarter
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyLastFiscalQuarterMenuItem);
            }
        }

        public ControlData FiscalYearToDate
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyFiscalYeartoDateMenuItem);
            }
        }

        public ControlData AllEntries
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyAllEntriesMenuItem);
            }
        }

        public ControlData IPDJournalEntries
        {
            get
            {
                return c.getControlDataObj(StringResources.KeyIPDJournalEntriesButton);
            }
        }

        /// <summary>
        /// Only the HideShowList pair is handled locally. For example, "HideShowList=0;" gives
        /// pairs "HideShowList=0" and "", the empty one is skipped, and the button switches to its
        /// show-list label and icon.
        /// </summary>
        public override void UpdateData(string propertyStr)
        {
            ControlData hideShowListControlData = HideShowList;
            string[] strPairArray = propertyStr.Split(';');
            bool visible = false;
            foreach (string strPair in strPairArray)
            {
                string[] strSingleArray = strPair.Split('=');
                // Skips empty segments, such as the one after a trailing ';', and any segment
                // without exactly one '='.
                if (strPair.Length > 0 && strSingleArray.Length == 2)
                {
                    // Int16.Parse throws on a non-numeric value or one outside -32768..32767, so
                    // one bad pair stops the loop, and the base call is never reached.
                    visible = Int16.Parse(strSingleArray[1]) == 0 ? false : true;
                    switch (strSingleArray[0])
                    {
                        case "HideShowList":
                        {
                            UpdateHideShowListBtnLabel(visible);
                            break;
                        }
                    }
                }
            }
            // Runs after the local handling and receives the unmodified string, so the base class
            // sees every pair, including HideShowList.
            base.UpdateData(propertyStr);
        }

        /// <summary>
        /// Pairs are applied left to right, so a later pair overrides an earlier one. For example,
        /// "HideShowListPref=1;simplestart=1" leaves the HideShowList button collapsed.
        /// </summary>
        public override void UpdatePreference(string propertyStr)
        {
            string[] strPairArray = propertyStr.Split(';');
            bool visible = false;
            foreach (string strPair in strPairArray)
            {
                string[] strSingleArray = strPair.Split('=');
                if (strPair.Length > 0 && strSingleArray.Length == 2)
                {
                    visible = Int16.Parse(strSingleArray[1]) == 0 ? false : true;
                    switch (strSingleArray[0])
                    {
                        // Collapsed rather than Hidden, so the button gives up its space in the
                        // ribbon layout as well as disappearing.
                        case "HideShowListPref":
                        {
                            // The as-cast yields null when the control is not a ButtonData, and
                            // the pair then has no effect.
                            ButtonData button = HideShowList as ButtonData;
                            if (button != null)
                            {
                                if (visible)
                                {
                                    button.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    button.Visibility = Visibility.Collapsed;
                                }
                            }
                            break;
                        }
                        case "HideShowList":
                        {
                            UpdateHideShowListBtnLabel(visible);
                            break;
                        }
                        // Same show/collapse handling as HideShowListPref, applied to the
                        // ExportGJE control.
                        case "ShowExportGJE":
                        {
                            ButtonData button = ExportGJE as ButtonData;
                            visible = Int16.Parse(strSingleArray[1]) == 0 ? false : true;
                            if (button != null)
                            {
                                if (visible)
                                {
                                    button.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    button.Visibility = Visibility.Collapsed;
                                }
                            }
                            break;
                        }
                        // A nonzero value collapses nine controls: six from the base view model
                        // and Reverse, HideShowList and ExportGJE from this class. Zero changes
                        // nothing, so this case does not make any of them visible again.
                        case "simplestart":
                        {
                            if (visible)
                            {
                                ButtonData button1 = Reports as ButtonData;
                                if (button1 != null)
                                {
                                    button1.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button2 = New as ButtonData;
                                if (button2 != null)
                                {
                                    button2.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button3 = Find as ButtonData;
                                if (button3 != null)
                                {
                                    button3.Visibility = Visibility.Collapsed;
                                }
                                // Delete is cast to MenuItemData rather than ButtonData, unlike
                                // the other eight controls here.
                                MenuItemData menuItem1 = Delete as MenuItemData;
                                if (menuItem1 != null)
                                {
                                    menuItem1.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button4 = Duplicate as ButtonData;
                                if (button4 != null)
                                {
                                    button4.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button5 = Reverse as ButtonData;
                                if (button5 != null)
                                {
                                    button5.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button6 = Memorize as ButtonData;
                                if (button6 != null)
                                {
                                    button6.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button7 = HideShowList as ButtonData;
                                if (button7 != null)
                                {
                                    button7.Visibility = Visibility.Collapsed;
                                }
                                ButtonData button8 = ExportGJE as ButtonData;
                                if (button8 != null)
                                {
                                    button8.Visibility = Visibility.Collapsed;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both update methods so the HideShowList label and its icon always change
        /// together. Nothing changes when the control is not a ButtonData.
        /// </summary>
        private void UpdateHideShowListBtnLabel(bool visible)
        {
            ButtonData button = HideShowList as ButtonData;
            if (button != null)
            {
                if (visible)
                {
                    // True selects the hide-list label and icon, false the show-list pair.
                    button.Label = StringResources.LabelHideShowListButton;
                    // A relative pack URI into the QBFormNavBar assembly's embedded resources, so
                    // the image path must match the project's Resources/Images folder.
                    button.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_hidelist_20.ico", UriKind.Relative);
                }
                else
                {
                    button.Label = StringResources.LabelShowListButton;
                    button.LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_showlist_20.ico", UriKind.Relative);
                }
            }
        }
    }
}
