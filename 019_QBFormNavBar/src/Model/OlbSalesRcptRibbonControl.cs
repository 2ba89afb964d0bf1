/*
 * Extends the base ribbon data with one button that uses a small image and passes its command
 * string through ProxyToQBForms.
 */
using System;
using QBFormNavBar.Properties;
using System.Windows;

namespace QBFormNavBar.Model
{
    class OlbSalesRcptRibbonControl : BaseRibbonControl
    {
        public OlbSalesRcptRibbonControl(CommonControls val) : base(val)
        {
            // The entry is assigned by key after the base constructor has run, so an existing
            // entry under this key would be overwritten.
            _dataCollection[StringResources.KeyAddtimecost] = new ButtonData
            {
                Label = StringResources.LabelAddtimecost,
                SmallImage = new Uri("/QBFormNavBar;component/Resources/Images/rbn_addtimecosts_18.ico", UriKind.Relative),
                Type = ControlType.QBCmd,
                CmdValue = "qbw:rexpenses",
                Connect2Bridge = ProxyToQBForms,
                ToolTipTitle = StringResources.LabelAddtimecost,
                ToolTipDescription = StringResources.AddtimecostTooltip,
            };
        }
    }
}
