namespace QBFormNavBar.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QBFormNavBar.Properties.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string AddtimecostTooltip {
            get { return ResourceManager.GetString("AddtimecostTooltip", resourceCulture); }
        }
        
        internal static string KeyAdJurnEntriesButton {
            get { return ResourceManager.GetString("KeyAdJurnEntriesButton", resourceCulture); }
        }
        
        internal static string KeyAddtimecost {
            get { return ResourceManager.GetString("KeyAddtimecost", resourceCulture); }
        }
        
        internal static string KeyAllEntriesMenuItem {
            get { return ResourceManager.GetString("KeyAllEntriesMenuItem", resourceCulture); }
        }
        
        internal static string KeyAutoApplyPaymentButton {
            get { return ResourceManager.GetString("KeyAutoApplyPaymentButton", resourceCulture); }
        }
        
        internal static string KeyDeleteMenuItem {
            get { return ResourceManager.GetString("KeyDeleteMenuItem", resourceCulture); }
        }
        
        internal static string KeyDiscountsCreditsButton {
            get { return ResourceManager.GetString("KeyDiscountsCreditsButton", resourceCulture); }
        }
        
        internal static string KeyDuplicateButton {
            get { return ResourceManager.GetString("KeyDuplicateButton", resourceCulture); }
        }
        
        internal static string KeyEnablePaymentButton {
            get { return ResourceManager.GetString("KeyEnablePaymentButton", resourceCulture); }
        }
        
        internal static string KeyEnterBillButton {
            get { return ResourceManager.GetString("KeyEnterBillButton", resourceCulture); }
        }
        
        internal static string KeyEnterTimeButton {
            get { return ResourceManager.GetString("KeyEnterTimeButton", resourceCulture); }
        }
        
        internal static string KeyEntriesEnteredMenuItem {
            get { return ResourceManager.GetString("KeyEntriesEnteredMenuItem", resourceCulture); }
        }
        
        internal static string KeyExportGJEMenuItem {
            get { return ResourceManager.GetString("KeyExportGJEMenuItem", resourceCulture); }
        }
        
        internal static string KeyFindButton {
            get { return ResourceManager.GetString("KeyFindButton", resourceCulture); }
        }
        
        internal static string KeyFindCustOrInvButton {
            get { return ResourceManager.GetString("KeyFindCustOrInvButton", resourceCulture); }
        }
        
        internal static string KeyFiscalYeartoDateMenuItem {
            get { return ResourceManager.GetString("KeyFiscalYeartoDateMenuItem", resourceCulture); }
        }
        
        internal static string KeyHideShowListButton {
            get { return ResourceManager.GetString("KeyHideShowListButton", resourceCulture); }
        }
        
        internal static string KeyIPDJournalEntriesButton {
            get { return ResourceManager.GetString("KeyIPDJournalEntriesButton", resourceCulture); }
        }
        
        internal static string KeyIPDReceiveItemButton {
            get { return ResourceManager.GetString("KeyIPDReceiveItemButton", resourceCulture); }
        }
        
        internal static string KeyLastFiscalQuarterMenuItem {
            get { return ResourceManager.GetString("KeyLastFiscalQuarterMenuItem", resourceCulture); }
        }
        
        internal static string KeyLastMonthMenuItem {
            get { return ResourceManager.GetString("KeyLastMonthMenuItem", resourceCulture); }
        }
        
        internal static string KeyLaunchBETButton {
            get { return ResourceManager.GetString("KeyLaunchBETButton", resourceCulture); }
        }
        
        internal static string KeyMemorizeButton {
            get { return ResourceManager.GetString("KeyMemorizeButton", resourceCulture); }
        }
        
        internal static string KeyNewButton {
            get { return ResourceManager.GetString("KeyNewButton", resourceCulture); }
        }
        
        internal static string KeyOnlinePayReceiptOlbAppPayMenuItem {
            get { return ResourceManager.GetString("KeyOnlinePayReceiptOlbAppPayMenuItem", resourceCulture); }
        }
        
        internal static string KeyOrderChecksButton {
            get { return ResourceManager.GetString("KeyOrderChecksButton", resourceCulture); }
        }
        
        internal static string KeyPrintButton {
            get { return ResourceManager.GetString("KeyPrintButton", resourceCulture); }
        }
        
        internal static string KeyPrintCreditMemo {
            get { return ResourceManager.GetString("KeyPrintCreditMemo", resourceCulture); }
        }
        
        internal static string KeyPrnStockButton {
            get { return ResourceManager.GetString("KeyPrnStockButton", resourceCulture); }
        }
        
        internal static string KeyProcessPayReceiptButton {
            get { return ResourceManager.GetString("KeyProcessPayReceiptButton", resourceCulture); }
        }
        
        internal static string KeyQuickRptButton {
            get { return ResourceManager.GetString("KeyQuickRptButton", resourceCulture); }
        }
        
        internal static string KeyReorderReminderButton {
            get { return ResourceManager.GetString("KeyReorderReminderButton", resourceCulture); }
        }
        
        internal static string KeyReportsButton {
            get { return ResourceManager.GetString("KeyReportsButton", resourceCulture); }
        }
        
        internal static string KeyReverseButton {
            get { return ResourceManager.GetString("KeyReverseButton", resourceCulture); }
        }
        
        internal static string KeySelectPOButton {
            get { return ResourceManager.GetString("KeySelectPOButton", resourceCulture); }
        }
        
        internal static string KeyTodayMenuItem {
            get { return ResourceManager.GetString("KeyTodayMenuItem", resourceCulture); }
        }
        
        internal static string KeyTxnHistoryOlbAppPayMenuItem {
            get { return ResourceManager.GetString("KeyTxnHistoryOlbAppPayMenuItem", resourceCulture); }
        }
        
        internal static string KeyTxnJrnlButton {
            get { return ResourceManager.GetString("KeyTxnJrnlButton", resourceCulture); }
        }
        
        internal static string LabelAddtimecost {
            get { return ResourceManager.GetString("LabelAddtimecost", resourceCulture); }
        }
        
        internal static string LabelAuthorizationReceiptButton {
            get { return ResourceManager.GetString("LabelAuthorizationReceiptButton", resourceCulture); }
        }
        
        internal static string LabelAutoApplyPaymentButton {
            get { return ResourceManager.GetString("LabelAutoApplyPaymentButton", resourceCulture); }
        }
        
        internal static string LabelDeleteMenuItem {
            get { return ResourceManager.GetString("LabelDeleteMenuItem", resourceCulture); }
        }
        
        internal static string LabelDisablePaymentButton {
            get { return ResourceManager.GetString("LabelDisablePaymentButton", resourceCulture); }
        }
        
        internal static string LabelDuplicateButton {
            get { return ResourceManager.GetString("LabelDuplicateButton", resourceCulture); }
        }
        
        internal static string LabelEnablePaymentButton {
            get { return ResourceManager.GetString("LabelEnablePaymentButton", resourceCulture); }
        }
        
        internal static string LabelEnterBillButton {
            get { return ResourceManager.GetString("LabelEnterBillButton", resourceCulture); }
        }
        
        internal static string LabelEnterTimeButton {
            get { return ResourceManager.GetString("LabelEnterTimeButton", resourceCulture); }
        }
        
        internal static string LabelFindButton {
            get { return ResourceManager.GetString("LabelFindButton", resourceCulture); }
        }
        
        internal static string LabelHideShowListButton {
            get { return ResourceManager.GetString("LabelHideShowListButton", resourceCulture); }
        }
        
        internal static string LabelIPDReceiveItemButton {
            get { return ResourceManager.GetString("LabelIPDReceiveItemButton", resourceCulture); }
        }
        
        internal static string LabelLaunchBETButton {
            get { return ResourceManager.GetString("LabelLaunchBETButton", resourceCulture); }
        }
        
        internal static string LabelMemorizeButton {
            get { return ResourceManager.GetString("LabelMemorizeButton", resourceCulture); }
        }
        
        internal static string LabelNewButton {
            get { return ResourceManager.GetString("LabelNewButton", resourceCulture); }
        }
        
        internal static string LabelOrderChecksButton {
            get { return ResourceManager.GetString("LabelOrderChecksButton", resourceCulture); }
        }
        
        internal static string LabelPrintButton {
            get { return ResourceManager.GetString("LabelPrintButton", resourceCulture); }
        }
        
        internal static string LabelPrnStockButton {
            get { return ResourceManager.GetString("LabelPrnStockButton", resourceCulture); }
        }
        
        internal static string LabelProcessPayReceiptButton {
            get { return ResourceManager.GetString("LabelProcessPayReceiptButton", resourceCulture); }
        }
        
        internal static string LabelQuickRptButton {
            get { return ResourceManager.GetString("LabelQuickRptButton", resourceCulture); }
        }
        
        internal static string LabelReorderReminderButton {
            get { return ResourceManager.GetString("LabelReorderReminderButton", resourceCulture); }
        }
        
        internal static string LabelReportsButton {
            get { return ResourceManager.GetString("LabelReportsButton", resourceCulture); }
        }
        
        internal static string LabelSelectPOButton {
            get { return ResourceManager.GetString("LabelSelectPOButton", resourceCulture); }
        }
        
        internal static string LabelSelectRelatedTxnsButton {
            get { return ResourceManager.GetString("LabelSelectRelatedTxnsButton", resourceCulture); }
        }
        
        internal static string LabelShowListButton {
            get { return ResourceManager.GetString("LabelShowListButton", resourceCulture); }
        }
        
        internal static string LabelTxnJrnlButton {
            get { return ResourceManager.GetString("LabelTxnJrnlButton", resourceCulture); }
        }
        
        internal static string LabelUnApplyPaymentButton {
            get { return ResourceManager.GetString("LabelUnApplyPaymentButton", resourceCulture); }
        }
        
        internal static string OrderCheckTooltip {
            get { return ResourceManager.GetString("OrderCheckTooltip", resourceCulture); }
        }
        
        internal static string PrintBillorCheckTooltip {
            get { return ResourceManager.GetString("PrintBillorCheckTooltip", resourceCulture); }
        }
        
        internal static string PrnStockTooltip {
            get { return ResourceManager.GetString("PrnStockTooltip", resourceCulture); }
        }
        
        internal static string QuickReportItemReceiptTooltip {
            get { return ResourceManager.GetString("QuickReportItemReceiptTooltip", resourceCulture); }
        }
        
        internal static string ReorderReminderTooltip {
            get { return ResourceManager.GetString("ReorderReminderTooltip", resourceCulture); }
        }
        
        internal static string ToolTipDisablePaymentdesc {
            get { return ResourceManager.GetString("ToolTipDisablePaymentdesc", resourceCulture); }
        }
        
        internal static string ToolTipEnablePaymentdesc {
            get { return ResourceManager.GetString("ToolTipEnablePaymentdesc", resourceCulture); }
        }
        
        internal static string TxnJournalItemReceiptTooltip {
            get { return ResourceManager.GetString("TxnJournalItemReceiptTooltip", resourceCulture); }
        }
    }
}
