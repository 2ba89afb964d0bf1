/*
 * Gives the alerts pane its localizable strings as static read-only properties, each of which
 * looks up one key in the embedded resource set whose base name is
 * "LeftNavigationPane.Properties.Resources", in the assembly that holds this class. Every lookup
 * goes through one shared ResourceManager and passes the shared Culture, so setting Culture once
 * changes the language of every later read. Apart from the manager, nothing is cached: each
 * property read does a fresh lookup, so a change of Culture or of the resource files shows on the
 * next read. The header strings and the missing-field strings work the same way and differ only in
 * their keys.
 */
namespace LeftNavigationPane.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The alerts pane's localizable strings (Resources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read, then reused for the life of the process.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Built on first use. The base name must be the namespace plus the resource file name as
        /// embedded; if no resources are found under it, GetString throws
        /// MissingManifestResourceException on every property read.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // After this check passes once, the same manager serves all later reads.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("LeftNavigationPane.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null unless set. With null, ResourceManager.GetString uses the current thread's
        /// CurrentUICulture. A key missing for the chosen culture falls back through parent
        /// cultures to the neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property's key is spelled the same as the property. If the key is renamed or
        /// removed in the resource file but not here, GetString returns null for it rather than
        /// throwing.
        /// </summary>
        internal static string Header_BillCredits
        {
            get { return ResourceManager.GetString("Header_BillCredits", Culture); }
        }

        internal static string Header_BillPayments
        {
            get { return ResourceManager.GetString("Header_BillPayments", Culture); }
        }

        internal static string Header_Bills
        {
            get { return ResourceManager.GetString("Header_Bills", Culture); }
        }

        internal static string Header_BuildAssemblies
        {
            get { return ResourceManager.GetString("Header_BuildAssemblies", Culture); }
        }

        internal static string Header_Checks
        {
            get { return ResourceManager.GetString("Header_Checks", Culture); }
        }

        internal static string Header_CreditCardCharges
        {
            get { return ResourceManager.GetString("Header_CreditCardCharges", Culture); }
        }

        internal static string Header_CreditCardCredits
        {
            get { return ResourceManager.GetString("Header_CreditCardCredits", Culture); }
        }

        internal static string Header_CreditCardRefund
        {
            get { return ResourceManager.GetString("Header_CreditCardRefund", Culture); }
        }

        internal static string Header_CreditMemo
        {
            get { return ResourceManager.GetString("Header_CreditMemo", Culture); }
        }

        internal static string Header_Deposits
        {
            get { return ResourceManager.GetString("Header_Deposits", Culture); }
        }

        internal static string Header_Estimates
        {
            get { return ResourceManager.GetString("Header_Estimates", Culture); }
        }

        internal static string Header_InventoryAdjustments
        {
            get { return ResourceManager.GetString("Header_InventoryAdjustments", Culture); }
        }

        internal static string Header_InventoryTransfers
        {
            get { return ResourceManager.GetString("Header_InventoryTransfers", Culture); }
        }

        /// <summary>
        /// Same lookup pattern as every other header; only the key changes.
        /// </summary>
        internal static string Header_Invoices
        {
            get { return ResourceManager.GetString("Header_Invoices", Culture); }
        }

        internal static string Header_ItemReceipts
        {
            get { return ResourceManager.GetString("Header_ItemReceipts", Culture); }
        }

        internal static string Header_JournalEntries
        {
            get { return ResourceManager.GetString("Header_JournalEntries", Culture); }
        }

        internal static string Header_LiabilityAdjustments
        {
            get { return ResourceManager.GetString("Header_LiabilityAdjustments", Culture); }
        }

        internal static string Header_Paychecks
        {
            get { return ResourceManager.GetString("Header_Paychecks", Culture); }
        }

        internal static string Header_PayrollLiabilityChecks
        {
            get { return ResourceManager.GetString("Header_PayrollLiabilityChecks", Culture); }
        }

        internal static string Header_PurchaseOrders
        {
            get { return ResourceManager.GetString("Header_PurchaseOrders", Culture); }
        }

        internal static string Header_ReceivePayments
        {
            get { return ResourceManager.GetString("Header_ReceivePayments", Culture); }
        }

        internal static string Header_SalesOrders
        {
            get { return ResourceManager.GetString("Header_SalesOrders", Culture); }
        }

        internal static string Header_SalesReceipts
        {
            get { return ResourceManager.GetString("Header_SalesReceipts", Culture); }
        }

        internal static string Header_SalesTaxLiabilityChecks
        {
            get { return ResourceManager.GetString("Header_SalesTaxLiabilityChecks", Culture); }
        }

        internal static string Header_StatementCharges
        {
            get { return ResourceManager.GetString("Header_StatementCharges", Culture); }
        }

        internal static string Header_TimeSheets
        {
            get { return ResourceManager.GetString("Header_TimeSheets", Culture); }
        }

        /// <summary>
        /// Same pattern as the other headers.
        /// </summary>
        internal static string Header_ToDos
        {
            get { return ResourceManager.GetString("Header_ToDos", Culture); }
        }

        internal static string Header_Transfers
        {
            get { return ResourceManager.GetString("Header_Transfers", Culture); }
        }

        internal static string Header_VehicleMileage
        {
            get { return ResourceManager.GetString("Header_VehicleMileage", Culture); }
        }

        internal static string Header_YTDAdjustments
        {
            get { return ResourceManager.GetString("Header_YTDAdjustments", Culture); }
        }

        /// <summary>
        /// This property and the four after it read keys ending in _Missing. They use the same
        /// Culture and lookup as the headers.
        /// </summary>
        internal static string QBUniqueID_Missing
        {
            get { return ResourceManager.GetString("QBUniqueID_Missing", Culture); }
        }

        internal static string Txn_AccountName_Missing
        {
            get { return ResourceManager.GetString("Txn_AccountName_Missing", Culture); }
        }

        internal static string Txn_Balance_Missing
        {
            get { return ResourceManager.GetString("Txn_Balance_Missing", Culture); }
        }

        internal static string Txn_Customer_Missing
        {
            get { return ResourceManager.GetString("Txn_Customer_Missing", Culture); }
        }

        /// <summary>
        /// The last key in this class, read the same way as the others.
        /// </summary>
        internal static string Txn_Type_Missing
        {
            get { return ResourceManager.GetString("Txn_Type_Missing", Culture); }
        }
    }
}
