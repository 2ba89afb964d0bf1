/*
 * Keeps the base ribbon controls unchanged, adding nothing of its own.
 */
using System.Windows;

namespace QBFormNavBar.Model
{
    class OlbCreditCardRibbonControl : BaseRibbonControl
    {
        public OlbCreditCardRibbonControl(CommonControls val) : base(val)
        {
        }
    }
}
