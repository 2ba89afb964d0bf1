/*
 * Builds the ribbon data for this form in two steps. First it adds a bill button and two entries
 * set to Collapsed. Then it changes the text of four entries that it reads from _dataCollection
 * but does not add itself. Order matters here: the base constructor fills _dataCollection before
 * these assignments and before the final CustomizeBaseObjs call, which only edits entries.
 */
using System;
using QBFormNavBar.Properties;
using System.Windows;

namespace QBFormNavBar.Model
{
    class RecvItemsRibbonControl : BaseRibbonControl
    {
        public RecvItemsRibbonControl(CommonControls ctrlObj) : base(ctrlObj)
        {
            _dataCollection[StringResources.KeyEnterBillButton] = new ButtonData
            {
                Label = StringResources.LabelEnterBillButton,
                LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/document_18x18.png", UriKind.Relative),
                Type = ControlType.QBCmd,
                CmdValue = "qbw:bill",
                Connect2Bridge = ProxyToQBForms,
            };

            // Unlike the other entries, this button sets no CmdValue and starts Collapsed.
            _dataCollection[StringResources.KeyIPDReceiveItemButton] = new ButtonData
            {
                Label = StringResources.LabelIPDReceiveItemButton,
                LargeImage = new Uri("/QBFormNavBar;component/Resources/Images/document_18x18.png", UriKind.Relative),
                Type = ControlType.QBCmd,
                Visibility = Visibility.Collapsed,
                Connect2Bridge = ProxyToQBForms,
            };

            // Stored as MenuItemData rather than ButtonData, with Header repeating the label, and
            // also starts Collapsed.
            _dataCollection[StringResources.KeyPrnStockButton] = new MenuItemData
            {
                Label = StringResources.LabelPrnStockButton,
                Header = StringResources.LabelPrnStockButton,
                Type = ControlType.QBCmd,
                CmdValue = "qbw:printstocklist",
                Visibility = Visibility.Collapsed,
                Connect2Bridge = ProxyToQBForms,
                ToolTipTitle = StringResources.LabelPrnStockButton,
                ToolTipDescription = StringResources.PrnStockTooltip,
            };

            CustomizeBaseObjs();
        }

        /// <summary>
        /// Adapts existing entries by changing one label and three tooltips. Each cast must match
        /// the type stored under its key, or an InvalidCastException is thrown.
        /// </summary>
        private void CustomizeBaseObjs()
        {
            ((ButtonData)_dataCollection[Properties.StringResources.KeySelectPOButton]).Label =
                Properties.StringResources.LabelSelectRelatedTxnsButton;

            ((ButtonData)_dataCollection[Properties.StringResources.KeyQuickRptButton]).ToolTipDescription =
                Properties.StringResources.QuickReportItemReceiptTooltip;

            ((ButtonData)_dataCollection[Properties.StringResources.KeyTxnJrnlButton]).ToolTipDescription =
                Properties.StringResources.TxnJournalItemReceiptTooltip;

            ((MenuItemData)_dataCollection[Properties.StringResources.KeyPrintButton]).ToolTipDescription =
                Properties.StringResources.PrintBillorCheckTooltip;
        }
    }
}
