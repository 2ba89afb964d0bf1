/*
 * Keeps per-user layout preferences for the workflow dialogs: window sizes and positions, splitter
 * distances, sorted column names and directions, show flags, and column widths. Every property
 * reads and writes the ApplicationSettingsBase indexer under a key equal to its own name. The base
 * class converts stored or default values to the declared property type. Callers reach the values
 * through the shared Default instance, which wraps one Settings object in a synchronized wrapper.
 * Properties with a default value attribute start from that string, while the Hashtable ones are
 * serialized in binary form and have no default.
 */
using System.Configuration;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

namespace OLB_Workflow.Properties {
    /// <summary>
    /// Sealed and internal, so only this assembly reads these preferences. Changes made through the
    /// setters stay in memory until the base class Save method writes them out.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Synchronized returns a thread-synchronized wrapper around the new object. The static
        /// initializer runs once, so every use of Default shares this one instance and the values
        /// it has loaded.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        private Size m_Size = new Size(780, 580);
        private Point m_Position = new Point(50, 50);
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        /// <summary>
        /// This is the entry point for the rest of the program. A Settings created with the public
        /// constructor is a separate object whose in-memory changes Default does not see.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The table is stored with binary serialization because a Hashtable has no string form.
        /// With no default value attribute, a new user has no stored table, so this cast can give
        /// null and callers need to handle that.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgAddMultipleMatchedGrid {
            get {
                // The key must equal the property name, because the base class registers settings
                // under property names. A different string would fail the lookup instead of
                // reading this value.
                return ((global::System.Collections.Hashtable)(this["DlgAddMultipleMatchedGrid"]));
            }
            set {
                // The base class raises its SettingChanging event before storing a value, and a
                // handler can cancel the change there.
                this["DlgAddMultipleMatchedGrid"] = value;
            }
        }

        /// <summary>
        /// Same binary table form as the matched grid entry, but under its own key, so saving one
        /// table never changes the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgAddMultipleUnmatchedGrid {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgAddMultipleUnmatchedGrid"]));
            }
            set {
                this["DlgAddMultipleUnmatchedGrid"] = value;
            }
        }

        /// <summary>
        /// The default string 780, 580 is turned by the Size type converter into width 780 and
        /// height 580 when no stored value exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("780, 580")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size DlgAddMultipleDialogSize {
            get {
                // This is an unboxing cast. If the declared property type changes, this cast must
                // change with it, or the read throws InvalidCastException.
                return ((global::System.Drawing.Size)(this["DlgAddMultipleDialogSize"]));
            }
            set {
                this["DlgAddMultipleDialogSize"] = value;
            }
        }

        /// <summary>
        /// The default 50, 50 becomes a Point with x 50 and y 50 through the Point type converter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point DlgAddMultipleDialogPosition {
            get {
                return ((global::System.Drawing.Point)(this["DlgAddMultipleDialogPosition"]));
            }
            set {
                this["DlgAddMultipleDialogPosition"] = value;
            }
        }

        /// <summary>
        /// The default 215 is parsed to an integer. It is a separate key from the main dialog's
        /// splitter distance, so each dialog remembers its own split.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("215")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgAddMultipleSplitterDistance {
            get {
                return ((int)(this["DlgAddMultipleSplitterDistance"]));
            }
            set {
                this["DlgAddMultipleSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// The enum default Ascending is converted by member name, so the attribute text must stay
        /// a valid ListSortDirection name or the conversion fails.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgAddMultipleMatchedGridColumnSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgAddMultipleMatchedGridColumnSortOrder"]));
            }
            set {
                this["DlgAddMultipleMatchedGridColumnSortOrder"] = value;
            }
        }

        /// <summary>
        /// Plain string default MatchedDate, returned as stored, with no check against the columns
        /// that exist.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MatchedDate")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgAddMultipleMatchedGridSortedColumn {
            get {
                return ((string)(this["DlgAddMultipleMatchedGridSortedColumn"]));
            }
            set {
                this["DlgAddMultipleMatchedGridSortedColumn"] = value;
            }
        }

        /// <summary>
        /// Default UnmatchedStatus. The matching sort direction is a separate key, and nothing here
        /// keeps the two in step.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnmatchedStatus")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgAddMultipleUnmatchedGridSortedColumn {
            get {
                return ((string)(this["DlgAddMultipleUnmatchedGridSortedColumn"]));
            }
            set {
                this["DlgAddMultipleUnmatchedGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Same default as the add-multiple dialog, 780 by 580, but under its own key, so resizing
        /// one dialog leaves the other's stored size alone.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("780, 580")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size DlgMainDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["DlgMainDialogSize"]));
            }
            set {
                this["DlgMainDialogSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the point 50, 50. The getter returns whatever was last stored, with no check
        /// that it lies on a visible screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point DlgMainDialogPosition {
            get {
                return ((global::System.Drawing.Point)(this["DlgMainDialogPosition"]));
            }
            set {
                this["DlgMainDialogPosition"] = value;
            }
        }
        
        /// <summary>
        /// The default 360 is parsed to an integer, kept apart from DlgAddMultipleSplitterDistance,
        /// whose default is 215.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("360")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainSplitterDistance {
            get {
                return ((int)(this["DlgMainSplitterDistance"]));
            }
            set {
                this["DlgMainSplitterDistance"] = value;
            }
        }
        
        /// <summary>
        /// Default Date, the left-hand grid's starting sort column, returned as plain text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Date")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainLHSGridSortedColumn {
            get {
                return ((string)(this["DlgMainLHSGridSortedColumn"]));
            }
            set {
                this["DlgMainLHSGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending, which pairs by name with the Date column default above. The two
        /// are stored as separate keys.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainLHSGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainLHSGridSortOrder"]));
            }
            set {
                this["DlgMainLHSGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// A binary table with no default. The integer width settings further down are separate
        /// keys, so writing this table does not change them, and writing them does not change it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainLHSGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainLHSGridColumnSizes"]));
            }
            set {
                this["DlgMainLHSGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The string False is converted to false, so a new user starts with this flag off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DlgMainLHSShowMatched {
            get {
                return ((bool)(this["DlgMainLHSShowMatched"]));
            }
            set {
                this["DlgMainLHSShowMatched"] = value;
            }
        }

        /// <summary>
        /// Also defaults to false. It is stored apart from DlgMainLHSShowMatched, so each flag is
        /// set on its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DlgMainLHSShowRenamed
        {
            get
            {
                return ((bool)(this["DlgMainLHSShowRenamed"]));
            }
            set
            {
                this["DlgMainLHSShowRenamed"] = value;
            }
        }
        
        /// <summary>
        /// Starts as false from the default string False until a user value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DlgMainRHSShowOptions {
            get {
                return ((bool)(this["DlgMainRHSShowOptions"]));
            }
            set {
                this["DlgMainRHSShowOptions"] = value;
            }
        }
        
        /// <summary>
        /// Default AccountGridComboBox, the same text as the money-in deposit list grid's default,
        /// but each grid keeps its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AccountGridComboBox")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSSimpleTransactionGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSSimpleTransactionGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSSimpleTransactionGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Shares the default AccountGridComboBox with the simple transaction grid entry above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AccountGridComboBox")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSMoneyInDepositListGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSMoneyInDepositListGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositListGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Default SelectOI, returned as plain text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelectOI")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Default SelectUF, returned as plain text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelectUF")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Default SelectBill, returned as plain text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelectBill")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSBillPaymentTableGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSBillPaymentTableGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSBillPaymentTableGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Default Date, the same starting column as the left-hand grid, but stored under its own
        /// key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Date")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DlgMainRHSManualMatchGridSortedColumn {
            get {
                return ((string)(this["DlgMainRHSManualMatchGridSortedColumn"]));
            }
            set {
                this["DlgMainRHSManualMatchGridSortedColumn"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending. It pairs by name with DlgMainRHSSimpleTransactionGridSortedColumn
        /// but is stored separately.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSSimpleTransactionGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSSimpleTransactionGridSortOrder"]));
            }
            set {
                this["DlgMainRHSSimpleTransactionGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending and pairs with the undeposited funds sorted column setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSMoneyInDepositUndepositedFundsGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSMoneyInDepositUndepositedFundsGridSortOrder"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositUndepositedFundsGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending and pairs with the open invoices sorted column setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSMoneyInDepositOpenInvoicesGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSMoneyInDepositOpenInvoicesGridSortOrder"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositOpenInvoicesGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending and pairs with the deposit list sorted column setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSMoneyInDepositListGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSMoneyInDepositListGridSortOrder"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositListGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending and pairs with the manual match sorted column setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSManualMatchGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSManualMatchGridSortOrder"]));
            }
            set {
                this["DlgMainRHSManualMatchGridSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Ascending and pairs with the bill payment sorted column setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgMainRHSBillPaymentTableGridSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgMainRHSBillPaymentTableGridSortOrder"]));
            }
            set {
                this["DlgMainRHSBillPaymentTableGridSortOrder"] = value;
            }
        }

        /// <summary>
        /// Pairs by name with DlgAddMultipleUnmatchedGridSortedColumn. The matched grid's direction
        /// is held in DlgAddMultipleMatchedGridColumnSortOrder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.ComponentModel.ListSortDirection DlgAddMultipleUnmatchedGridColumnSortOrder {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["DlgAddMultipleUnmatchedGridColumnSortOrder"]));
            }
            set {
                this["DlgAddMultipleUnmatchedGridColumnSortOrder"] = value;
            }
        }
        
        /// <summary>
        /// One of six right-hand column size tables. Each is stored in binary form with no default,
        /// so it can read as null until first saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSSimpleTransactionGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSSimpleTransactionGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSSimpleTransactionGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The deposit list's size table, stored in binary form with no default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSMoneyInDepositListGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSMoneyInDepositListGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositListGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The open invoices size table, binary form, no default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The undeposited funds size table, binary form, no default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The bill payment size table, binary form, no default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSBillPaymentTableGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSBillPaymentTableGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSBillPaymentTableGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The manual match size table, binary form, no default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Hashtable DlgMainRHSManualMatchGridColumnSizes {
            get {
                return ((global::System.Collections.Hashtable)(this["DlgMainRHSManualMatchGridColumnSizes"]));
            }
            set {
                this["DlgMainRHSManualMatchGridColumnSizes"] = value;
            }
        }
        
        /// <summary>
        /// The string default False gives false, so this flag starts off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DlgMainRHSSimpleTransactionShowSplit {
            get {
                return ((bool)(this["DlgMainRHSSimpleTransactionShowSplit"]));
            }
            set {
                this["DlgMainRHSSimpleTransactionShowSplit"] = value;
            }
        }
        
        /// <summary>
        /// The default 50 is parsed to an integer. These single widths sit beside the
        /// DlgMainLHSGridColumnSizes table and are read and written independently of it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesDate {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesDate"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesDate"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to a width of 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesStatus {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesStatus"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesStatus"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to a width of 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesNumber {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesNumber"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesNumber"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 80, wider than the 50 used for the other five left-hand column widths.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesDescription {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesDescription"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesDescription"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to a width of 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesPayment {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesPayment"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesPayment"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to a width of 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DlgMainLHSGridColumnSizesDeposit {
            get {
                return ((int)(this["DlgMainLHSGridColumnSizesDeposit"]));
            }
            set {
                this["DlgMainLHSGridColumnSizesDeposit"] = value;
            }
        }
    }
}
