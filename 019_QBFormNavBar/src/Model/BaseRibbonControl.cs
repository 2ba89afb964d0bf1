/*
 * Builds a form's ribbon entries from a CommonControls flag set. The constructor offers each
 * common entry to Add, which keeps it only if its flag is in the set, labels it, marks it a qbw
 * command and wires it to one shared ProxyToQBForms. Entries are stored by string-resource key,
 * and getControlDataObj returns null for keys the form did not get, so callers must check for
 * null. Subclasses may add or replace entries in the protected dictionary after the base
 * constructor has run.
 */
using System.Collections.Generic;
using QBFormNavBar.Properties;

namespace QBFormNavBar.Model
{
    /// <summary>
    /// A form's ribbon entries, keyed by their string-resource keys. The base adds the common entries
    /// it is created with; each form's subclass adds or edits its own.
    /// </summary>
    public class BaseRibbonControl
    {
        protected Dictionary<string, ControlData> _dataCollection = new Dictionary<string, ControlData>();

        public BaseRibbonControl(CommonControls val)
        {
            // The proxy must exist before the Add calls, since each entry copies this reference
            // into Connect2Bridge.
            ProxyToQBForms = new ProxyToQBForms();
            Add(val, CommonControls.Reports, StringResources.KeyReportsButton, new ButtonData(), StringResources.LabelReportsButton);
            Add(val, CommonControls.New, StringResources.KeyNewButton, new ButtonData(), StringResources.LabelNewButton);
            Add(val, CommonControls.Find, StringResources.KeyFindButton, new ButtonData(), StringResources.LabelFindButton);
            // Delete and Print use MenuItemData, whose Header is set here to the same label.
            Add(val, CommonControls.Delete, StringResources.KeyDeleteMenuItem, new MenuItemData { Header = StringResources.LabelDeleteMenuItem }, StringResources.LabelDeleteMenuItem);
            Add(val, CommonControls.Duplicate, StringResources.KeyDuplicateButton, new ButtonData(), StringResources.LabelDuplicateButton);
            Add(val, CommonControls.Memorize, StringResources.KeyMemorizeButton, new ButtonData(), StringResources.LabelMemorizeButton);
            Add(val, CommonControls.Print, StringResources.KeyPrintButton, new MenuItemData { Header = StringResources.LabelPrintButton }, StringResources.LabelPrintButton);
            Add(val, CommonControls.SelectPO, StringResources.KeySelectPOButton, new ButtonData(), StringResources.LabelSelectPOButton);
            Add(val, CommonControls.EnterTime, StringResources.KeyEnterTimeButton, new ButtonData(), StringResources.LabelEnterTimeButton);
            Add(val, CommonControls.LaunchBET, StringResources.KeyLaunchBETButton, new ButtonData(), StringResources.LabelLaunchBETButton);
            Add(val, CommonControls.ProcessPayReceipt, StringResources.KeyProcessPayReceiptButton, new ButtonData(), StringResources.LabelProcessPayReceiptButton);
            Add(val, CommonControls.QuickRpt, StringResources.KeyQuickRptButton, new ButtonData(), StringResources.LabelQuickRptButton);
            Add(val, CommonControls.TxnJrnl, StringResources.KeyTxnJrnlButton, new ButtonData(), StringResources.LabelTxnJrnlButton);
        }

        /// <summary>
        /// The bridge the entries send their commands through.
        /// </summary>
        protected ProxyToQBForms ProxyToQBForms { get; private set; }

        /// <summary>
        /// The entry under the key, or null when this form has none.
        /// </summary>
        public ControlData getControlDataObj(string key)
        {
            ControlData data;
            return _dataCollection.TryGetValue(key, out data) ? data : null;
        }

        private void Add(CommonControls wanted, CommonControls control, string key, ControlData data, string label)
        {
            // For example, with Reports|Find (value 5), Delete (8) gives 5 & 8 = 0 and is skipped,
            // while Find (4) gives 4 and is added.
            if ((wanted & control) == 0)
                return;
            data.Label = label;
            data.ToolTipTitle = label;
            data.Type = ControlType.QBCmd;
            data.Connect2Bridge = ProxyToQBForms;
            // Indexer assignment, so a repeated key replaces the earlier entry instead of
            // throwing.
            _dataCollection[key] = data;
        }
    }
}
