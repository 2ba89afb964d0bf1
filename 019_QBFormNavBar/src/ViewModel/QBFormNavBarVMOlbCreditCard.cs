/*
 * Updates the credit card form's ribbon buttons from semicolon-separated key=value strings.
 * UpdateData enables or disables the Select PO button from the selectPO key. UpdatePreference
 * shows or collapses Select PO from purchaseorder and the BET button from ShowBETButton. Values
 * are parsed with short.Parse, any non-zero number counts as true, and buttons that are null or
 * not ButtonData are skipped.
 */
using System;
using System.Windows;

using QBFormNavBar.Model;
using QBFormNavBar.Properties;

namespace QBFormNavBar.ViewModel
{
    #region Implementation of QBFormNavBarVMBase

    /// <summary>
    /// Declares no properties of its own; every control it updates comes from the base view model.
    /// </summary>
    public class QBFormNavBarVMOlbCreditCard : QBFormNavBarVMBase
    {
        // constructor
        public QBFormNavBarVMOlbCreditCard(BaseRibbonControl val)
            : base(val)
        {
        }

        #region Update Data and Update Preference

        /// <summary>
        /// For input "selectPO=0" the Select PO button is disabled. Other keys are parsed but
        /// ignored, and the string is not handed to the base class.
        /// </summary>
        public override void UpdateData(string propertyStr)
        {
            string[] propArray, values;
            bool propertyEnabled = false;
            char[] splitChars = { ';' };
            propArray = propertyStr.Split(splitChars);

            foreach (string propStr in propArray)
            {
                values = propStr.Split('=');
                if (propStr.Length != 0 && values.Length == 2)
                {
                    // Parsing happens before the key is matched, so a malformed value on any key
                    // throws and stops the remaining entries.
                    propertyEnabled = short.Parse(values[1]) != 0 ? true : false;
                    switch (values[0])
                    {
                        case "selectPO":				// Select PO
                            ButtonData buttonSelectPO = SelectPO as ButtonData;
                            if (buttonSelectPO != null)
                                buttonSelectPO.IsEnabled = propertyEnabled;
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Preference keys are case-sensitive and distinct from UpdateData's: purchaseorder drives
        /// Select PO's visibility, whereas selectPO drives its enabled state.
        /// </summary>
        public override void UpdatePreference(string propertyStr)
        {
            ButtonData menuItemSelectPurchaseOrderCheck = SelectPO as ButtonData;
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
                            // continue advances the foreach to the next entry when Select PO is
                            // null or not ButtonData.
                            if (menuItemSelectPurchaseOrderCheck == null)
                                continue;
                            if (propertyEnabled == false)
                            {
                                menuItemSelectPurchaseOrderCheck.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            else
                            {
                                menuItemSelectPurchaseOrderCheck.Visibility = System.Windows.Visibility.Visible;
                            }
                            break;
                        // Shows the BET button for non-zero values and collapses it for 0,
                        // skipping the entry when the button is null or not ButtonData.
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

    #endregion // QBFormNavBarVMBase
}
