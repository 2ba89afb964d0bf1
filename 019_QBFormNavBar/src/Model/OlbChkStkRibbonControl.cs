/*
 * Adds two command buttons to the ribbon data that the base constructor has already set up, each
 * stored under a resource-string key. Each entry pairs a label, a relative pack image URI, tooltip
 * text and a command string with ProxyToQBForms as its bridge, so the command string is handed on
 * through that bridge. The entries are assigned by key after the base constructor has run, so a
 * key that is already there would be replaced, not duplicated.
 */
using System;
using System.Windows;

namespace QBFormNavBar.Model
{
    class OlbChkStkRibbonControl : BaseRibbonControl
    {
        public OlbChkStkRibbonControl(CommonControls val) : base(val)
        {
            _dataCollection[Properties.StringResources.KeyOrderChecksButton] = new ButtonData
            {
                Label = Properties.StringResources.LabelOrderChecksButton,
                LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_IPD_OrderChecks.ico", UriKind.Relative),
                Type = ControlType.QBCmd,
                CmdValue = "qbw:FSGOrderChecksWriteCheck",
                Connect2Bridge = ProxyToQBForms,
                ToolTipTitle = Properties.StringResources.LabelOrderChecksButton,
                ToolTipDescription = Properties.StringResources.OrderCheckTooltip,
            };

            _dataCollection[Properties.StringResources.KeyReorderReminderButton] = new ButtonData
            {
                Label = Properties.StringResources.LabelReorderReminderButton,
                LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_checkreminder_20.png", UriKind.Relative),
                Type = ControlType.QBCmd,
                CmdValue = "qbw:SetCheckReorderReminder",
                Connect2Bridge = ProxyToQBForms,
                ToolTipTitle = Properties.StringResources.LabelReorderReminderButton,
                ToolTipDescription = Properties.StringResources.ReorderReminderTooltip,
            };
        }
    }
}
