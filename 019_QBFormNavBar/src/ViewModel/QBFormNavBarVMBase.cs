using System;
using System.Collections.Generic;
using System.Windows;
using QBFormNavBar.Model;
using QBFormNavBar.Properties;

namespace QBFormNavBar.ViewModel
{
    /// <summary>
    /// Ribbon view model of a form: the common entries, and the host's state ("key=value;" pairs,
    /// nonzero meaning on) applied to them. Each form's subclass handles its own keys.
    /// </summary>
    public class QBFormNavBarVMBase
    {
        protected BaseRibbonControl c;

        public QBFormNavBarVMBase(BaseRibbonControl val)
        {
            c = val;
        }

        /// <summary>
        /// Raised when the user asks the host to expand or collapse the ribbon, or to maximise the form.
        /// </summary>
        public event EventHandler RibbonExpandCollapseRequested;

        public event EventHandler SuperMaxModeRequested;

        public ControlData Reports { get { return c.getControlDataObj(StringResources.KeyReportsButton); } }

        public ControlData New { get { return c.getControlDataObj(StringResources.KeyNewButton); } }

        public ControlData Find { get { return c.getControlDataObj(StringResources.KeyFindButton); } }

        public ControlData Delete { get { return c.getControlDataObj(StringResources.KeyDeleteMenuItem); } }

        public ControlData Duplicate { get { return c.getControlDataObj(StringResources.KeyDuplicateButton); } }

        public ControlData Memorize { get { return c.getControlDataObj(StringResources.KeyMemorizeButton); } }

        public ControlData SelectPO { get { return c.getControlDataObj(StringResources.KeySelectPOButton); } }

        public ControlData EnterTime { get { return c.getControlDataObj(StringResources.KeyEnterTimeButton); } }

        public ControlData LaunchBET { get { return c.getControlDataObj(StringResources.KeyLaunchBETButton); } }

        public ControlData ProcessPayReceipt { get { return c.getControlDataObj(StringResources.KeyProcessPayReceiptButton); } }

        /// <summary>
        /// "selectPO" and "timeBtn" enable or disable Select PO and Enter Time.
        /// </summary>
        public virtual void UpdateData(string propertyStr)
        {
            foreach (KeyValuePair<string, bool> pair in Pairs(propertyStr))
            {
                ControlData data = pair.Key == "selectPO" ? SelectPO : pair.Key == "timeBtn" ? EnterTime : null;
                if (data != null)
                    data.IsEnabled = pair.Value;
            }
        }

        /// <summary>
        /// "purchaseorder", "timebtn" and "ShowBETButton" show or collapse Select PO, Enter Time and
        /// the BET button.
        /// </summary>
        public virtual void UpdatePreference(string propertyStr)
        {
            foreach (KeyValuePair<string, bool> pair in Pairs(propertyStr))
            {
                ControlData data = pair.Key == "purchaseorder" ? SelectPO : pair.Key == "timebtn" ? EnterTime : pair.Key == "ShowBETButton" ? LaunchBET : null;
                if (data != null)
                    data.Visibility = pair.Value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public void ExpandCollapseRibbon()
        {
            EventHandler handler = RibbonExpandCollapseRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void SuperMaxMode()
        {
            EventHandler handler = SuperMaxModeRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static IEnumerable<KeyValuePair<string, bool>> Pairs(string propertyStr)
        {
            foreach (string pair in propertyStr.Split(';'))
            {
                string[] values = pair.Split('=');
                if (pair.Length != 0 && values.Length == 2)
                    yield return new KeyValuePair<string, bool>(values[0], short.Parse(values[1]) != 0);
            }
        }
    }
}
