/*
 * Translates transaction types among three forms: the QBTransactionTYPE enum, an uppercase key
 * string, and a display heading read from the project Resources class. The three static methods
 * share no state and call no each other. The two key-string methods form a pair: for every value
 * that ConvertQBTransactionTYPE2String names, ConvertString2QBTransactionTYPE returns the same
 * value from its output, including the two spaced spellings it writes. Only the per-transaction
 * types have a heading; the summary and due-list values fall through to a fixed invalid-name text
 * in GetLocalizedTransactionDisplayname. A new enum value needs an entry in both key-string
 * methods, or the round trip breaks for that value.
 */
using LeftNavigationPane.AlertsAndNotifications.Model;
using LeftNavigationPane.Properties;
using System;

namespace LeftNavigationPane.AlertsAndNotifications.Converters
{
    /// <summary>
    /// This class converts between data types. Right now, there is a need to be able
    /// to convert the type string to the enum and, from the enum back to the
    /// string. 
    /// </summary>
    class LeftNavBarTypeConverters
    {
        /// <summary>
        /// This is a method to get the localized transaction display names.
        /// </summary>
        /// <param name="type">
        /// A <see cref="QBTransactionTYPE"/> representing the transaction type.
        /// </param>
        /// <returns>
        /// A <see cref="System.String"/> representing the localized translation for the
        /// transaction display name.
        /// </returns>
        public static string GetLocalizedTransactionDisplayname(QBTransactionTYPE type)
        {
            // This placeholder is overwritten on every path, because every case and the default
            // branch assign a value. Callers therefore never receive the text NOTSET from this
            // method.
            string localizedname = "NOTSET";

            // Each listed case reads one resource property, so the returned text is whatever that
            // entry holds. For example, INVOICE returns the current value of Header_Invoices. Only
            // the per-transaction members have cases here; none of the summary members do.
            switch (type)
            {
                case QBTransactionTYPE.NOTSET:
                    // NOTSET gets a fixed literal rather than a resource lookup. It is the same
                    // text the default branch returns, so a caller cannot tell an unset type from
                    // an unlisted one by looking at the result.
                    localizedname = "Invalid transaction name";
                    break;
                case QBTransactionTYPE.APCREDITCARDREFUND:
                    // APCREDITCARDREFUND takes the Header_CreditCardCredits entry, not a refund
                    // entry. Only ARREFUNDCREDITCARD below uses Header_CreditCardRefund, so the
                    // two types keep separate headings.
                    localizedname = Resources.Header_CreditCardCredits;
                    break;
                case QBTransactionTYPE.ARREFUNDCREDITCARD:
                    localizedname = Resources.Header_CreditCardRefund;
                    break;
                case QBTransactionTYPE.BILL:
                    localizedname = Resources.Header_Bills;
                    break;
                case QBTransactionTYPE.BILLPAYMENTCHECK:
                    // BILLPAYMENTCHECK and the credit card case below both return
                    // Header_BillPayments. The heading therefore cannot be mapped back to a single
                    // transaction type; use the key-string methods when the exact type matters.
                    localizedname = Resources.Header_BillPayments;
                    break;
                case QBTransactionTYPE.BILLPAYMENTCREDITCARD:
                    // This is the same resource as the case above. Giving either one its own
                    // heading needs a new resource entry, not just a different case body.
                    localizedname = Resources.Header_BillPayments;
                    break;
                case QBTransactionTYPE.BUILDASSEMBLY:
                    localizedname = Resources.Header_BuildAssemblies;
                    break;
                case QBTransactionTYPE.CHECK:
                    localizedname = Resources.Header_Checks;
                    break;
                case QBTransactionTYPE.CREDITCARDCHARGE:
                    localizedname = Resources.Header_CreditCardCharges;
                    break;
                case QBTransactionTYPE.CREDITMEMO:
                    localizedname = Resources.Header_CreditMemo;
                    break;
                case QBTransactionTYPE.DEPOSIT:
                    localizedname = Resources.Header_Deposits;
                    break;
                case QBTransactionTYPE.ESTIMATE:
                    localizedname = Resources.Header_Estimates;
                    break;
                case QBTransactionTYPE.GENERALJOURNAL:
                    // Several heading keys do not follow the enum name; here GENERALJOURNAL uses
                    // Header_JournalEntries. To find which heading a type shows, read this switch
                    // rather than guessing from the member name.
                    localizedname = Resources.Header_JournalEntries;
                    break;
                case QBTransactionTYPE.INVENTORYADJUSTMENT:
                    localizedname = Resources.Header_InventoryAdjustments;
                    break;
                case QBTransactionTYPE.INVENTORYTRANSFER:
                    localizedname = Resources.Header_InventoryTransfers;
                    break;
                case QBTransactionTYPE.INVOICE:
                    localizedname = Resources.Header_Invoices;
                    break;
                case QBTransactionTYPE.ITEMRECEIPT:
                    localizedname = Resources.Header_ItemReceipts;
                    break;
                case QBTransactionTYPE.LIABILITYADJUSTMENT:
                    localizedname = Resources.Header_LiabilityAdjustments;
                    break;
                case QBTransactionTYPE.LIABILITYCHECK:
                    // LIABILITYCHECK maps to the payroll liability heading. SALESTAXPAYMENTCHECK
                    // further down uses a separate Header_SalesTaxLiabilityChecks entry, so the
                    // two checks stay apart.
                    localizedname = Resources.Header_PayrollLiabilityChecks;
                    break;
                case QBTransactionTYPE.PAYCHECK:
                    localizedname = Resources.Header_Paychecks;
                    break;
                case QBTransactionTYPE.PURCHASEORDER:
                    localizedname = Resources.Header_PurchaseOrders;
                    break;
                case QBTransactionTYPE.RECEIVEPAYMENT:
                    localizedname = Resources.Header_ReceivePayments;
                    break;
                case QBTransactionTYPE.SALESORDER:
                    localizedname = Resources.Header_SalesOrders;
                    break;
                case QBTransactionTYPE.SALESRECEIPT:
                    localizedname = Resources.Header_SalesReceipts;
                    break;
                case QBTransactionTYPE.SALESTAXPAYMENTCHECK:
                    // This is the sales tax counterpart of the payroll liability heading above.
                    // The key name says LiabilityChecks even though the enum member says
                    // PAYMENTCHECK.
                    localizedname = Resources.Header_SalesTaxLiabilityChecks;
                    break;
                case QBTransactionTYPE.STATEMENTCHARGE:
                    localizedname = Resources.Header_StatementCharges;
                    break;
                case QBTransactionTYPE.TODO:
                    localizedname = Resources.Header_ToDos;
                    break;
                case QBTransactionTYPE.TRANSFER:
                    localizedname = Resources.Header_Transfers;
                    break;
                case QBTransactionTYPE.YTDADJUSTMENT:
                    localizedname = Resources.Header_YTDAdjustments;
                    break;
                case QBTransactionTYPE.VENDORCREDIT:
                    // VENDORCREDIT is shown under Header_BillCredits, another case where the
                    // resource key and the enum name differ.
                    localizedname = Resources.Header_BillCredits;
                    break;
                case QBTransactionTYPE.VEHICLEMILEAGE:
                    localizedname = Resources.Header_VehicleMileage;
                    break;
                case QBTransactionTYPE.TIMESHEET:
                    localizedname = Resources.Header_TimeSheets;
                    break;
                // Every summary and due-list member reaches this branch, for example
                // BILLSENTEREDSUMMARY, INVOICESDUESUMMARY and TRANSACTIONSENTERED. So does any
                // integer cast to the enum that matches no case. All of them get the same fixed
                // text as NOTSET.
                default:
                    localizedname = "Invalid transaction name";
                    break;
            }

            // Nothing is cached between calls, so each call reads the resource property again and
            // picks up whatever value it holds at that moment.
            return localizedname;
        }

        /// <summary>
        /// This facilitates converting the current Transaction type from a QBTransactionType
        /// to a String.
        /// </summary>
        /// <param name="type">
        /// The QBTransactionType to convert to a string.
        /// </param>
        /// <returns>
        /// A string equivalent of the QBTransactionType.
        /// </returns>
        public static String ConvertQBTransactionTYPE2String(QBTransactionTYPE type)
        {
            // As in the display method, this initial value is always replaced, because the default
            // branch also writes NOTSET. An input that matches no case and NOTSET itself produce
            // identical output.
            string converted = "NOTSET";

            // Most cases write the member's own name in uppercase. The two exceptions are
            // SALESORDER and STATEMENTCHARGE, which contain a space. The parser below accepts
            // those spaced forms, which keeps the round trip intact.
            switch (type)
            {
                case QBTransactionTYPE.NOTSET:
                    // This output maps back to NOTSET through the explicit first test in
                    // ConvertString2QBTransactionTYPE. Any unlisted value also ends up as NOTSET
                    // after a round trip, so the original value is lost.
                    converted = "NOTSET";
                    break;
                case QBTransactionTYPE.APCREDITCARDREFUND:
                    // The per-transaction keys start here, and each one is spelled exactly as the
                    // parser tests for it. Renaming a string on one side only would make that
                    // value parse back as NOTSET.
                    converted = "APCREDITCARDREFUND";
                    break;
                case QBTransactionTYPE.ARREFUNDCREDITCARD:
                    converted = "ARREFUNDCREDITCARD";
                    break;
                case QBTransactionTYPE.BILL:
                    converted = "BILL";
                    break;
                case QBTransactionTYPE.BILLPAYMENTCHECK:
                    converted = "BILLPAYMENTCHECK";
                    break;
                case QBTransactionTYPE.BILLPAYMENTCREDITCARD:
                    converted = "BILLPAYMENTCREDITCARD";
                    break;
                case QBTransactionTYPE.BUILDASSEMBLY:
                    converted = "BUILDASSEMBLY";
                    break;
                case QBTransactionTYPE.CHECK:
                    converted = "CHECK";
                    break;
                case QBTransactionTYPE.CREDITCARDCHARGE:
                    converted = "CREDITCARDCHARGE";
                    break;
                case QBTransactionTYPE.CREDITMEMO:
                    converted = "CREDITMEMO";
                    break;
                case QBTransactionTYPE.DEPOSIT:
                    converted = "DEPOSIT";
                    break;
                case QBTransactionTYPE.ESTIMATE:
                    converted = "ESTIMATE";
                    break;
                case QBTransactionTYPE.GENERALJOURNAL:
                    converted = "GENERALJOURNAL";
                    break;
                case QBTransactionTYPE.INVENTORYADJUSTMENT:
                    converted = "INVENTORYADJUSTMENT";
                    break;
                case QBTransactionTYPE.INVENTORYTRANSFER:
                    converted = "INVENTORYTRANSFER";
                    break;
                case QBTransactionTYPE.INVOICE:
                    converted = "INVOICE";
                    break;
                case QBTransactionTYPE.ITEMRECEIPT:
                    converted = "ITEMRECEIPT";
                    break;
                case QBTransactionTYPE.LIABILITYADJUSTMENT:
                    converted = "LIABILITYADJUSTMENT";
                    break;
                case QBTransactionTYPE.LIABILITYCHECK:
                    converted = "LIABILITYCHECK";
                    break;
                case QBTransactionTYPE.PAYCHECK:
                    converted = "PAYCHECK";
                    break;
                case QBTransactionTYPE.PURCHASEORDER:
                    converted = "PURCHASEORDER";
                    break;
                case QBTransactionTYPE.RECEIVEPAYMENT:
                    converted = "RECEIVEPAYMENT";
                    break;
                case QBTransactionTYPE.SALESORDER:
                    // SALESORDER is written as "SALES ORDER" with a space, so the output differs
                    // from the member name. ConvertString2QBTransactionTYPE accepts both "SALES
                    // ORDER" and "SALESORDER", so the round trip still yields SALESORDER. Code
                    // elsewhere that compares this output with the unspaced text would not match.
                    converted = "SALES ORDER";
                    break;
                case QBTransactionTYPE.SALESRECEIPT:
                    converted = "SALESRECEIPT";
                    break;
                case QBTransactionTYPE.SALESTAXPAYMENTCHECK:
                    converted = "SALESTAXPAYMENTCHECK";
                    break;
                case QBTransactionTYPE.STATEMENTCHARGE:
                    // STATEMENTCHARGE is written as "STATEMENT CHARGE", the second spaced output.
                    // The parser also accepts both spellings for this value. Every other key in
                    // this method has no spaces.
                    converted = "STATEMENT CHARGE";
                    break;
                case QBTransactionTYPE.TODO:
                    converted = "TODO";
                    break;
                case QBTransactionTYPE.TRANSFER:
                    converted = "TRANSFER";
                    break;
                case QBTransactionTYPE.YTDADJUSTMENT:
                    converted = "YTDADJUSTMENT";
                    break;
                case QBTransactionTYPE.VENDORCREDIT:
                    converted = "VENDORCREDIT";
                    break;
                case QBTransactionTYPE.VEHICLEMILEAGE:
                    converted = "VEHICLEMILEAGE";
                    break;
                case QBTransactionTYPE.TIMESHEET:
                    converted = "TIMESHEET";
                    break;
                // The summary members begin here. They have no display heading, but they do have
                // key strings, so they can be stored and parsed back even though
                // GetLocalizedTransactionDisplayname only returns its invalid-name text for them.
                case QBTransactionTYPE.APCREDITCARDREFUNDSENTEREDSUMMARY:
                    converted = "APCREDITCARDREFUNDSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.ARREFUNDCREDITCARDSENTEREDSUMMARY:
                    converted = "ARREFUNDCREDITCARDSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.BILLSENTEREDSUMMARY:
                    converted = "BILLSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.BILLPAYMENTSENTEREDSUMMARY:
                    // This one key covers bill payments in general; there is no separate summary
                    // key for the check and credit card payment kinds.
                    converted = "BILLPAYMENTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.BUILDASSEMBLYSENTEREDSUMMARY:
                    converted = "BUILDASSEMBLYSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.CHECKSENTEREDSUMMARY:
                    converted = "CHECKSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.CREDITCARDCHARGESENTEREDSUMMARY:
                    converted = "CREDITCARDCHARGESENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.CREDITMEMOSENTEREDSUMMARY:
                    converted = "CREDITMEMOSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.DEPOSITSENTEREDSUMMARY:
                    converted = "DEPOSITSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.ESTIMATESENTEREDSUMMARY:
                    converted = "ESTIMATESENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.GENERALJOURNALSENTEREDSUMMARY:
                    converted = "GENERALJOURNALSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.INVENTORYADJUSTMENTSENTEREDSUMMARY:
                    converted = "INVENTORYADJUSTMENTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.INVENTORYTRANSFERSENTEREDSUMMARY:
                    converted = "INVENTORYTRANSFERSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.INVOICESENTEREDSUMMARY:
                    converted = "INVOICESENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.ITEMRECEIPTSENTEREDSUMMARY:
                    converted = "ITEMRECEIPTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.LIABILITYADJUSTMENTSENTEREDSUMMARY:
                    converted = "LIABILITYADJUSTMENTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.LIABILITYCHECKSENTEREDSUMMARY:
                    converted = "LIABILITYCHECKSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.PAYCHECKSENTEREDSUMMARY:
                    converted = "PAYCHECKSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.PURCHASEORDERSENTEREDSUMMARY:
                    converted = "PURCHASEORDERSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.RECEIVEPAYMENTSENTEREDSUMMARY:
                    converted = "RECEIVEPAYMENTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.SALESORDERSENTEREDSUMMARY:
                    converted = "SALESORDERSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.SALESRECEIPTSENTEREDSUMMARY:
                    converted = "SALESRECEIPTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.SALESTAXPAYMENTCHECKSENTEREDSUMMARY:
                    converted = "SALESTAXPAYMENTCHECKSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.STATEMENTCHARGESENTEREDSUMMARY:
                    converted = "STATEMENTCHARGESENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.TRANSFERSENTEREDSUMMARY:
                    converted = "TRANSFERSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.YTDADJUSTMENTSENTEREDSUMMARY:
                    converted = "YTDADJUSTMENTSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.VENDORCREDITSENTEREDSUMMARY:
                    converted = "VENDORCREDITSENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.VEHICLEMILEAGEENTEREDSUMMARY:
                    // The key is spelled exactly as the member is named, with ENTEREDSUMMARY
                    // directly after VEHICLEMILEAGE and no S, unlike the SENTEREDSUMMARY pattern
                    // of its neighbours. The parser tests for the same spelling, so both sides
                    // must change together.
                    converted = "VEHICLEMILEAGEENTEREDSUMMARY";
                    break;
                case QBTransactionTYPE.TIMESHEETEREDSUMMARY:
                    // TIMESHEETEREDSUMMARY follows the member name as it stands, and the parser
                    // matches it character for character. Changing one side alone would send this
                    // value to NOTSET on the way back.
                    converted = "TIMESHEETEREDSUMMARY";
                    break;
                case QBTransactionTYPE.BILLSDUESUMMARY:
                    // The due-list summaries start here: bills, invoices and statement charges.
                    // They use a DUESUMMARY suffix instead of SENTEREDSUMMARY.
                    converted = "BILLSDUESUMMARY";
                    break;
                case QBTransactionTYPE.INVOICESDUESUMMARY:
                    converted = "INVOICESDUESUMMARY";
                    break;
                case QBTransactionTYPE.STATEMENTCHARGESDUESUMMARY:
                    converted = "STATEMENTCHARGESDUESUMMARY";
                    break;
                case QBTransactionTYPE.TODOSUMMARY:
                    converted = "TODOSUMMARY";
                    break;
                case QBTransactionTYPE.SALESORDERDUESUMMARY:
                    converted = "SALESORDERDUESUMMARY";
                    break;
                case QBTransactionTYPE.TRANSACTIONSDUE:
                    // TRANSACTIONSDUE and TRANSACTIONSENTERED have no per-type prefix. Like the
                    // other summary members, they have a key but no display heading.
                    converted = "TRANSACTIONSDUE";
                    break;
                case QBTransactionTYPE.TRANSACTIONSENTERED:
                    converted = "TRANSACTIONSENTERED";
                    break;
                default:
                    // Any value not listed above is written as NOTSET, for example an integer cast
                    // to the enum that matches no member. Parsing it back gives NOTSET, not the
                    // original number.
                    converted = "NOTSET";
                    break;
            }

            // The result is never null, because every branch assigns a string literal.
            return converted;
        }


        /// <summary>
        /// This facilitates converting the current Transaction type from a String
        /// to QBTransactionType.
        /// </summary>
        /// <param name="type">
        /// The current transaction type, a string.
        /// </param>
        /// <returns>
        /// A QBTransactionType equivalent of the string.
        /// </returns>
        public static QBTransactionTYPE ConvertString2QBTransactionTYPE(string type)
        {
            // Starting at NOTSET means any string that matches no branch returns NOTSET instead of
            // throwing. That includes a name with extra whitespace, such as " BILL", because the
            // input is never trimmed.
            QBTransactionTYPE converted = QBTransactionTYPE.NOTSET;

            // type is dereferenced directly, so a null argument throws NullReferenceException on
            // this first comparison. The tests use an ordinal, case-insensitive comparison, so
            // "bill", "Bill" and "BILL" all select BILL. No other normalisation happens.
            if (type.Equals("NOTSET", StringComparison.OrdinalIgnoreCase))
            {
                // This explicit match gives the same result as falling through. It stops the chain
                // at the first test when a stored NOTSET key comes back, instead of running every
                // comparison.
                converted = QBTransactionTYPE.NOTSET;
            }
            else if (type.Equals("APCREDITCARDREFUND", StringComparison.OrdinalIgnoreCase))
            {
                // The per-transaction names are tested first. Each test is a whole-string equality
                // check, so the order of branches affects only how many comparisons run, not which
                // value is chosen.
                converted = QBTransactionTYPE.APCREDITCARDREFUND;
            }
            else if (type.Equals("ARREFUNDCREDITCARD", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ARREFUNDCREDITCARD;
            }
            else if (type.Equals("BILL", StringComparison.OrdinalIgnoreCase))
            {
                // "BILLPAYMENTCHECK" does not stop at this branch, because Equals compares the
                // whole string rather than a prefix. Shorter names that are prefixes of longer
                // ones are therefore safe in any order.
                converted = QBTransactionTYPE.BILL;
            }
            else if (type.Equals("BILLPAYMENTCHECK", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BILLPAYMENTCHECK;
            }
            else if (type.Equals("BILLPAYMENTCREDITCARD", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BILLPAYMENTCREDITCARD;
            }
            else if (type.Equals("BUILDASSEMBLY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BUILDASSEMBLY;
            }
            else if (type.Equals("CHECK", StringComparison.OrdinalIgnoreCase))
            {
                // Likewise, "CHECKSENTEREDSUMMARY" fails this test and is matched later in its own
                // branch.
                converted = QBTransactionTYPE.CHECK;
            }
            else if (type.Equals("CREDITCARDCHARGE", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.CREDITCARDCHARGE;
            }
            else if (type.Equals("CREDITMEMO", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.CREDITMEMO;
            }
            else if (type.Equals("DEPOSIT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.DEPOSIT;
            }
            else if (type.Equals("ESTIMATE", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ESTIMATE;
            }
            else if (type.Equals("GENERALJOURNAL", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.GENERALJOURNAL;
            }
            else if (type.Equals("INVENTORYADJUSTMENT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVENTORYADJUSTMENT;
            }
            else if (type.Equals("INVENTORYTRANSFER", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVENTORYTRANSFER;
            }
            else if (type.Equals("INVOICE", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVOICE;
            }
            else if (type.Equals("ITEMRECEIPT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ITEMRECEIPT;
            }
            else if (type.Equals("LIABILITYADJUSTMENT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.LIABILITYADJUSTMENT;
            }
            else if (type.Equals("LIABILITYCHECK", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.LIABILITYCHECK;
            }
            else if (type.Equals("PAYCHECK", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.PAYCHECK;
            }
            else if (type.Equals("PURCHASEORDER", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.PURCHASEORDER;
            }
            else if (type.Equals("RECEIVEPAYMENT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.RECEIVEPAYMENT;
            }
            else if (type.Equals("SALESORDER", StringComparison.OrdinalIgnoreCase) ||
                     type.Equals("SALES ORDER", StringComparison.OrdinalIgnoreCase))
            {
                // Both spellings land here. "SALES ORDER" is what ConvertQBTransactionTYPE2String
                // writes, and "SALESORDER" is the member name. A lower-case "sales order" also
                // matches because case is ignored, but a double space between the words would not.
                converted = QBTransactionTYPE.SALESORDER;
            }
            else if (type.Equals("SALESRECEIPT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESRECEIPT;
            }
            else if (type.Equals("SALESTAXPAYMENTCHECK", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESTAXPAYMENTCHECK;
            }
            else if (type.Equals("STATEMENTCHARGE", StringComparison.OrdinalIgnoreCase) ||
                     type.Equals("STATEMENT CHARGE", StringComparison.OrdinalIgnoreCase))
            {
                // This is the second two-spelling branch. "STATEMENT CHARGE" is the writer's
                // output and "STATEMENTCHARGE" is the member name, so either form of a stored key
                // yields STATEMENTCHARGE.
                converted = QBTransactionTYPE.STATEMENTCHARGE;
            }
            else if (type.Equals("TODO", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.TODO;
            }
            else if (type.Equals("TRANSFER", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.TRANSFER;
            }
            else if (type.Equals("YTDADJUSTMENT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.YTDADJUSTMENT;
            }
            else if (type.Equals("VENDORCREDIT", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.VENDORCREDIT;
            }
            else if (type.Equals("VEHICLEMILEAGE", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.VEHICLEMILEAGE;
            }
            else if (type.Equals("TIMESHEET", StringComparison.OrdinalIgnoreCase))
            {
                // The per-transaction names end here. The remaining branches cover summary and
                // due-list keys, which have no display heading.
                converted = QBTransactionTYPE.TIMESHEET;
            }
            else if (type.Equals("APCREDITCARDREFUNDSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                // This and the following SENTEREDSUMMARY tests mirror the writer's summary cases
                // one for one, so each summary key the writer produces parses back to the same
                // member.
                converted = QBTransactionTYPE.APCREDITCARDREFUNDSENTEREDSUMMARY;
            }
            else if (type.Equals("ARREFUNDCREDITCARDSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ARREFUNDCREDITCARDSENTEREDSUMMARY;
            }
            else if (type.Equals("BILLSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BILLSENTEREDSUMMARY;
            }
            else if (type.Equals("BILLPAYMENTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BILLPAYMENTSENTEREDSUMMARY;
            }
            else if (type.Equals("BUILDASSEMBLYSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.BUILDASSEMBLYSENTEREDSUMMARY;
            }
            else if (type.Equals("CHECKSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.CHECKSENTEREDSUMMARY;
            }
            else if (type.Equals("CREDITCARDCHARGESENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.CREDITCARDCHARGESENTEREDSUMMARY;
            }
            else if (type.Equals("CREDITMEMOSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.CREDITMEMOSENTEREDSUMMARY;
            }
            else if (type.Equals("DEPOSITSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.DEPOSITSENTEREDSUMMARY;
            }
            else if (type.Equals("ESTIMATESENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ESTIMATESENTEREDSUMMARY;
            }
            else if (type.Equals("GENERALJOURNALSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.GENERALJOURNALSENTEREDSUMMARY;
            }
            else if (type.Equals("INVENTORYADJUSTMENTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVENTORYADJUSTMENTSENTEREDSUMMARY;
            }
            else if (type.Equals("INVENTORYTRANSFERSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVENTORYTRANSFERSENTEREDSUMMARY;
            }
            else if (type.Equals("INVOICESENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVOICESENTEREDSUMMARY;
            }
            else if (type.Equals("ITEMRECEIPTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.ITEMRECEIPTSENTEREDSUMMARY;
            }
            else if (type.Equals("LIABILITYADJUSTMENTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.LIABILITYADJUSTMENTSENTEREDSUMMARY;
            }
            else if (type.Equals("LIABILITYCHECKSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.LIABILITYCHECKSENTEREDSUMMARY;
            }
            else if (type.Equals("PAYCHECKSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.PAYCHECKSENTEREDSUMMARY;
            }
            else if (type.Equals("PURCHASEORDERSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.PURCHASEORDERSENTEREDSUMMARY;
            }
            else if (type.Equals("RECEIVEPAYMENTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.RECEIVEPAYMENTSENTEREDSUMMARY;
            }
            else if (type.Equals("SALESORDERSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESORDERSENTEREDSUMMARY;
            }
            else if (type.Equals("SALESRECEIPTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESRECEIPTSENTEREDSUMMARY;
            }
            else if (type.Equals("SALESTAXPAYMENTCHECKSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESTAXPAYMENTCHECKSENTEREDSUMMARY;
            }
            else if (type.Equals("STATEMENTCHARGESENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.STATEMENTCHARGESENTEREDSUMMARY;
            }
            else if (type.Equals("TRANSFERSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.TRANSFERSENTEREDSUMMARY;
            }
            else if (type.Equals("YTDADJUSTMENTSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.YTDADJUSTMENTSENTEREDSUMMARY;
            }
            else if (type.Equals("VENDORCREDITSENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.VENDORCREDITSENTEREDSUMMARY;
            }
            else if (type.Equals("VEHICLEMILEAGEENTEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                // This must match the writer's VEHICLEMILEAGEENTEREDSUMMARY spelling exactly.
                // "VEHICLEMILEAGESENTEREDSUMMARY", with the S, reaches no branch and returns
                // NOTSET.
                converted = QBTransactionTYPE.VEHICLEMILEAGEENTEREDSUMMARY;
            }
            else if (type.Equals("TIMESHEETEREDSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                // This is spelled as the writer outputs it, TIMESHEETEREDSUMMARY. Other spellings
                // of the timesheet summary fall through to NOTSET.
                converted = QBTransactionTYPE.TIMESHEETEREDSUMMARY;
            }
            else if (type.Equals("BILLSDUESUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                // The due-list keys follow here. They end in DUESUMMARY and come from the writer's
                // cases of the same names.
                converted = QBTransactionTYPE.BILLSDUESUMMARY;
            }
            else if (type.Equals("INVOICESDUESUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.INVOICESDUESUMMARY;
            }
            else if (type.Equals("STATEMENTCHARGESDUESUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.STATEMENTCHARGESDUESUMMARY;
            }
            else if (type.Equals("SALESORDERDUESUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.SALESORDERDUESUMMARY;
            }
            else if (type.Equals("TODOSUMMARY", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.TODOSUMMARY;
            }
            else if (type.Equals("TRANSACTIONSDUE", StringComparison.OrdinalIgnoreCase))
            {
                // TRANSACTIONSDUE and TRANSACTIONSENTERED are the last two keys. A string that
                // reaches past them without a match keeps the initial NOTSET.
                converted = QBTransactionTYPE.TRANSACTIONSDUE;
            }
            else if (type.Equals("TRANSACTIONSENTERED", StringComparison.OrdinalIgnoreCase))
            {
                converted = QBTransactionTYPE.TRANSACTIONSENTERED;
            }

            // Only the first matching branch assigns a value, and an unmatched string leaves
            // NOTSET. The method therefore never throws for non-null input and always returns a
            // defined enum member.
            return converted;
        }
    }
}
