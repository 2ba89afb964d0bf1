/*
 * Updates the order-checks form's ribbon buttons from two kinds of semicolon-separated key=value
 * strings. UpdateData handles selectPO and timeBtn by enabling or disabling the matching buttons.
 * UpdatePreference handles purchaseorder, timebtn and ShowBETButton by showing or collapsing them.
 * Both parse each value with short.Parse and treat any non-zero number as true, and they leave
 * alone any control that is null or not ButtonData.
 */
using System;
using System.Windows;

using QBFormNavBar.Model;
using QBFormNavBar.Properties;

namespace QBFormNavBar.ViewModel
{
    public class QBFormNavBarVMOlbChkStk : QBFormNavBarVMBase
    {
        // constructor
        public QBFormNavBarVMOlbChkStk(BaseRibbonControl val)
            : base(val)
        {
            
        }

        #region Public properties

        /// <summary>
        /// Data for the OrderChecks button
        /// </summary>
        public ControlData OrderChecks
        {
            get
            {
                return base.c.getControlDataObj(StringResources.KeyOrderChecksButton);
            }
        }

        /// <summary>
        /// Data for the ReorderReminder button
        /// </summary>
        public ControlData ReorderReminder
        {
            get
            {
                return base.c.getControlDataObj(StringResources.KeyReorderReminderButton);
            }
        }

        #endregion

        #region Update Data and Update Preference

        // virtual function override
        public override void UpdateData(string propertyStr)
        {
            // Parses a string such as "selectPO=1;timeBtn=0". Only these two keys are acted on,
            // and the string is not passed on to the base class.
            string[] propArray, values;
            bool propertyEnabled = false;
            char[] splitChars = { ';' };
            propArray = propertyStr.Split(splitChars);

            foreach (string propStr in propArray)
            {
                values = propStr.Split('=');
                if (propStr.Length != 0 && values.Length == 2)
                {
                    // The value is computed before the key is checked, so a non-numeric value
                    // throws even for a key that would be ignored. Values such as -1 or 5 count as
                    // enabled.
                    propertyEnabled = short.Parse(values[1]) != 0 ? true : false;
                    switch (values[0])
                    {
                        case "selectPO":				// Select PO
                            ButtonData buttonSelectPO = SelectPO as ButtonData;
                            // continue here moves the foreach on to the next entry rather than
                            // just leaving the switch, so a missing SelectPO skips only this
                            // entry.
                            if (buttonSelectPO == null)
                                continue;
                            else
                                buttonSelectPO.IsEnabled = propertyEnabled;
                            break;

                        case "timeBtn":					// Enter Time
                            ButtonData buttonEnterTime = EnterTime as ButtonData;       
                            if (buttonEnterTime != null)
                            {
                                buttonEnterTime.IsEnabled = propertyEnabled;
                            }
                            break;
                    }
                }
            }
        }
        
        // virtual function override
        public override void UpdatePreference(string propertyStr)
        {
            // Preference keys differ from UpdateData's: "purchaseorder" and "timebtn" are
            // lowercase and matched case-sensitively, so "timeBtn" in a preference string is
            // ignored.
            ButtonData menuItemSelectPurchaseOrderCheck = SelectPO as ButtonData;
            ButtonData menuItemEnterOrModifyTimeCheck = EnterTime as ButtonData;
            string[] propArray, values;
            bool propertyEnabled = false;
            ButtonData launchBET;

            char[] splitChars = { ';' };
            propArray = propertyStr.Split(splitChars);

            foreach (string propStr in propArray)
            {
                values = propStr.Split('=');
                if (propStr.Length != 0 && values.Length == 2)
                {
                    propertyEnabled = short.Parse(values[1]) != 0 ? true : false;
                    switch (values[0])
                    {
                        case "purchaseorder":	// Select PO
                            if (menuItemSelectPurchaseOrderCheck == null)
                                continue;
                            // 0 collapses the Select PO button so it takes no layout space, and
                            // any non-zero value shows it.
                            if (propertyEnabled == false)
                            {
                                menuItemSelectPurchaseOrderCheck.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            else
                            {
                                menuItemSelectPurchaseOrderCheck.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        case "timebtn":	// Enter Time
                            if (menuItemEnterOrModifyTimeCheck == null)
                                continue;
                            if (propertyEnabled == true)
                            {
                                menuItemEnterOrModifyTimeCheck.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                menuItemEnterOrModifyTimeCheck.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            break;
                        // The BET button is looked up again for each entry. With
                        // "ShowBETButton=0;ShowBETButton=1", the last entry leaves it visible.
                        case "ShowBETButton":
                            launchBET = LaunchBET as ButtonData;
                            propertyEnabled = short.Parse(values[1]) != 0 ? true : false;
                            if (launchBET == null)
                                continue;
                            if (propertyEnabled == true)
                            {
                                launchBET.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                launchBET.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
