/*
 * Holds one accounting transaction or to-do entry as mostly string fields, plus two dates that use
 * DateTime.MaxValue to mean "no date" and a TxnStatus value. The four constructors fill the fields
 * from typed values or from text, and they report failure by setting ObjectConstructed to false
 * and tracing the error rather than throwing. Text properties turn the type, dates and status into
 * strings and parse them back, and the parsing constructors rely on those same setters. IsValid,
 * IsValidDueTxn and IsTransactionDue let callers filter entries. The INodeData methods place each
 * instance in a tree under the DueTransactions state, then its type string, then its QBUniqueID
 * leaf.
 */
using System;
using LeftNavigationPane.AlertsAndNotifications.Converters;
using ManagedCommon.Utils.Tracing;

namespace LeftNavigationPane.AlertsAndNotifications.Model
{
    public class QBTransaction : IEquatable<QBTransaction>, ICloneable, INodeData
    {
        #region constructors

        /// <summary>
        /// Builds an empty transaction. The type is NOTSET, so IsValid is false until TxnType and a
        /// positive numeric QBUniqueID are set. Both dates hold the DateTime.MaxValue "no date"
        /// marker, so TxnDateStr and DueDateStr read back as empty strings. EntityID and Tag are
        /// not assigned and keep their null default.
        /// </summary>
        public QBTransaction()
        {
            try
            {
                // Assignments run in order, so an exception part way through leaves the earlier
                // fields set, the later ones at their defaults, and ObjectConstructed false.
                TxnType = QBTransactionTYPE.NOTSET;
                QBUniqueID = null;
                ReferenceNumber = null;
                FullName = null;
                Notes = null;
                Amount = null;
                BalanceRemaining = null;
                Contact = null;
                TxnDate = DateTime.MaxValue;
                DueDate = DateTime.MaxValue;
                Paid = TxnStatus.OPEN;
                MemoString = null;
                QtyBuiltString = null;
                AccountName = null;
                AccountTo = null;
                QBEntityName = null;
                ToDoDueTime = null;
                ToDoTypeName = null;
                ToDoPriority = null;

                ObjectConstructed = true;
            }
            catch ( Exception e)
            {
                ObjectConstructed = false;
                TraceMessage.Error("LeftNavBar: QBTransaction: Cannot create transaction - " + e);
            }
        }

        // constructor for To Do items; the other string fields are set to empty
        public QBTransaction(  string txnType, string qbUniqueID,
            string notes, string dueDate, string status,string todotypename,
            string qbEntityname, string tododuetime, string todopriority)
        {
            try
            {
                // The type string goes through the shared converter, and TxnTypeStr's getter uses
                // the same converter in the other direction, so a value read from TxnTypeStr can
                // be fed back here.
                TxnType = (QBTransactionTYPE)LeftNavBarTypeConverters.ConvertString2QBTransactionTYPE(txnType);
                QBUniqueID = qbUniqueID;
                ReferenceNumber = "";
                FullName = "";
                Notes = notes;
                Amount = "";
                BalanceRemaining = "";
                Contact = "";
                // To-do entries carry no transaction date, so TxnDate gets the MaxValue marker,
                // and ToString and TxnDateStr treat it as blank.
                TxnDate = DateTime.MaxValue;
                // The DueDateStr setter turns null or "" into the MaxValue marker and otherwise
                // needs exactly yyyy-MM-dd. Any other shape throws FormatException, which the
                // catch below turns into ObjectConstructed = false.
                DueDateStr = dueDate;
                ToDoTypeName = todotypename;
                QBEntityName = qbEntityname;
                ToDoDueTime = tododuetime;
                ToDoPriority = todopriority;
                // Status text is matched ordinally and ignores case, so "open" and "OPEN" both
                // give OPEN. A null status throws here and is caught below. Text that matches none
                // of the seven labels leaves Paid at the enum's default value.
                if (status.Equals("Open", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.OPEN;
                }
                else if (status.Equals("Closed", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.CLOSED;
                }
                else if (status.Equals("Inactive", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.INACTIVE;
                }
                else if (status.Equals("Pending", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.PENDING;
                }
                else if (status.Equals("Invoiced in Full", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.INVOICEDFULL;
                }
                else if (status.Equals("Paid", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.PAID;
                }
                else if (status.Equals("Received in Full", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.RECEIVEDINFULL;
                }
                // MemoString and QtyBuiltString are never assigned in this constructor and stay
                // null.
                AccountName = "";
                AccountTo = "";
                ObjectConstructed = true;
            }
            catch ( Exception e)
            {
                // Callers must check ObjectConstructed (or IsValid) after construction, because a
                // failed build still returns an object instead of throwing.
                ObjectConstructed = false;
                TraceMessage.Error("LeftNavBar: QBTransaction: Cannot create transaction - " + e);
            }    
        }

        // general constructor with strings

        public QBTransaction(
            string txnType,
            string qbUniqueID,
            string refNum,
            string fullName,
            string amount,
            string balanceRemaining,
            string txnDate,
            string dueDate,
            string contact,
            string paid,
            string memoString,
            string qtyBuiltString,
            string accountName,
            string accountTo)
        {
            try
            {
                TxnType = (QBTransactionTYPE)LeftNavBarTypeConverters.ConvertString2QBTransactionTYPE(txnType);
                QBUniqueID = qbUniqueID;
                ReferenceNumber = refNum;
                FullName = fullName;
                Notes = null;
                Amount = amount;
                BalanceRemaining = balanceRemaining;
                Contact = contact;
                // Both date strings go through the TxnDateStr and DueDateStr setters. Empty or
                // null gives the MaxValue marker, yyyy-MM-dd is parsed to midnight of that day,
                // and any other format throws and is caught below.
                TxnDateStr = txnDate;
                DueDateStr = dueDate;
                // Same ordinal, case-insensitive label matching as the to-do constructor. A null
                // paid string throws and lands in the catch, so fields after this point (account
                // names, memo, quantity) are left unassigned.
                if (paid.Equals("Open", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.OPEN;
                }
                else if (paid.Equals("Closed", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.CLOSED;
                }
                else if (paid.Equals("Inactive", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.INACTIVE;
                }
                else if (paid.Equals("Pending", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.PENDING;
                }
                else if (paid.Equals("Invoiced in Full", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.INVOICEDFULL;
                }
                else if (paid.Equals("Paid", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.PAID;
                }
                else if (paid.Equals("Received in Full", StringComparison.OrdinalIgnoreCase))
                {
                    Paid = TxnStatus.RECEIVEDINFULL;
                }
                AccountName = accountName;
                AccountTo = accountTo;
                MemoString = memoString;
                QtyBuiltString = qtyBuiltString;
                ObjectConstructed = true;
            }
            catch ( Exception e)
            {
                ObjectConstructed = false;
                TraceMessage.Error("LeftNavBar : QBTransaction: Cannot create transaction - " + e);
            }
        }
        
        // general constructor

        public QBTransaction(
            QBTransactionTYPE txnType,
            string qbUniqueID,
            string refNum,
            string fullName,
            string amount,
            string balanceRemaining,
            DateTime txnDate,
            DateTime dueDate,
            string contact,
            TxnStatus paid,
            string memoString,
            string qtyBuiltString,
            string accountName,
            string accountTo)
        {
            try
            {
                // Typed values are stored directly, so no parsing can fail here. The try/catch
                // only keeps the ObjectConstructed pattern the same as in the other constructors.
                TxnType = txnType;
                QBUniqueID = qbUniqueID;
                ReferenceNumber = refNum;
                FullName = fullName;
                Notes = null;
                Amount = amount;
                BalanceRemaining = balanceRemaining;
                TxnDate = txnDate.Date;                     // just make sure it's a day - no time
                DueDate = dueDate.Date;                     // just make sure it's a day - no time
                Contact = contact;
                Paid = paid;
                MemoString = memoString;
                QtyBuiltString = qtyBuiltString;
                AccountName = accountName;
                AccountTo = accountTo;
                // To-do fields are explicitly nulled, because this constructor describes financial
                // transactions only.
                ToDoTypeName = null;
                QBEntityName = null;
                ToDoDueTime = null;
                ToDoPriority = null;
                ObjectConstructed = true;
            }
            catch ( Exception e)
            {
                ObjectConstructed = false;
                TraceMessage.Error("LeftNavBar: QBTransaction: Cannot create transaction - " + e);
            }
        }

        // cloning routine
        public object Clone()
        {
            QBTransaction qbtClone = new QBTransaction();
            if (qbtClone == null)
            {
                return null;
            }

            try
            {
                qbtClone.TxnType = TxnType;
                qbtClone.QBUniqueID = QBUniqueID;
                qbtClone.ReferenceNumber = ReferenceNumber;
                qbtClone.FullName = FullName;
                qbtClone.Notes = Notes;                

                qbtClone.Amount = Amount;
                qbtClone.BalanceRemaining = BalanceRemaining;
                qbtClone.Contact = Contact;

                // The ticks are copied into a new DateTime and then truncated with .Date, so any
                // time of day on the source is dropped on the clone.
                qbtClone.TxnDate = new DateTime(TxnDate.Ticks).Date;
                qbtClone.DueDate = new DateTime(DueDate.Ticks).Date;

                qbtClone.Paid = Paid;
                qbtClone.MemoString = MemoString;

                qbtClone.QtyBuiltString = QtyBuiltString;
                qbtClone.AccountName = AccountName;
                qbtClone.AccountTo = AccountTo;
                qbtClone.ToDoPriority = ToDoPriority;
                qbtClone.ToDoTypeName = ToDoTypeName;
                qbtClone.ToDoDueTime = ToDoDueTime;
                qbtClone.QBEntityName = QBEntityName;
                qbtClone.ObjectConstructed = true;
            }
            catch ( Exception e)
            {
                qbtClone = null;
                TraceMessage.Error("LeftNavBar: QBTransaction: Cannot clone transaction - " + e);
            }

            return qbtClone;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Success flag written by every constructor and by Clone. It is also settable, so code
        /// that fills fields through setters after the parameterless constructor can keep it true.
        /// </summary>
        public bool ObjectConstructed { get; set; }
        /// <summary>
        /// Text form of ObjectConstructed, either "TRUE" or "FALSE", used where a string is needed
        /// instead of a bool.
        /// </summary>
        public string ObjectConstructedStr
        {
            get
            {
                if (ObjectConstructed == false)
                    return "FALSE";
                return "TRUE";
            }
        }

        /// <summary>
        /// True only when construction succeeded, the type is set, and QBUniqueID parses as an int
        /// greater than zero. For example, "42" passes while "0" and "-3" fail. The checks
        /// short-circuit left to right, so the parse is skipped when either earlier test already
        /// fails.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isvalid = false;
                try
                {
                    // int.Parse throws on null, on non-numeric text such as "8000-ABC", and on
                    // values beyond Int32 range. The catch turns all of these into false after
                    // logging, so an ID that is not a plain integer makes the entry invalid.
                    if (ObjectConstructed == false ||
                        TxnType == QBTransactionTYPE.NOTSET ||
                        int.Parse(QBUniqueID) <= 0 )
                    {
                        isvalid = false;
                    }
                    else
                    {
                        isvalid = true;
                    } 
                }
                catch ( Exception e)
                {
                    isvalid = false;
                    TraceMessage.Error("LeftNavBar: QBTransaction: Cannot create transaction - " + e);
                }
                return isvalid;
            }
        }

        /// <summary>
        /// String form of IsValid, either "TRUE" or "FALSE". Each read calls IsValid again, so it
        /// repeats the parse and any error trace.
        /// </summary>
        public string IsValidStr
        {
            get
            {
                if (IsValid == false)
                    return "FALSE";
                return "TRUE";
            }
        }

        // returns TRUE if transaction is considered not paid, not closed
        public bool IsTransactionDue()
        {
            if (Paid == TxnStatus.INACTIVE ||
                Paid == TxnStatus.CLOSED ||
                Paid == TxnStatus.PAID ||
                Paid == TxnStatus.INVOICEDFULL)
                return false;
            return true;
        }

        // returns true if transaction type is valid for Due Transactions
        public bool IsValidDueTxn
        {
            get
            {
                bool isvalid = false;
                if (IsValid)
                {
                    switch (TxnType)
                    {
                        case QBTransactionTYPE.BILL:
                        case QBTransactionTYPE.INVOICE:
                        case QBTransactionTYPE.SALESORDER:
                        case QBTransactionTYPE.STATEMENTCHARGE:
                            isvalid = true;
                            break;

                        default:
                            isvalid = false; 
                            break;
                    }
                }        
                return isvalid;
            }
        }

        public override string ToString()
        {
            // Format for the trace line written when building the text fails: {0} is the type
            // string and {1} is the unique ID.
            string err1 = "LeftNavBar: QBTransaction: Error converting QBTransaction to string - Type {0} UniqueID {1} - ";
            string duedatestr;
            string txnstr;

            try
            {
                // For an entry with FullName "A", BalanceRemaining "10.00" and ReferenceNumber
                // "7", this gives "        A   $10.00   #7   APCREDITCARDREFUND   " followed by
                // the date and three trailing spaces. The "/" in the date format is replaced by
                // the current culture's date separator.
                if (TxnType.Equals(QBTransactionTYPE.APCREDITCARDREFUND))
                {
                    // ReferenceNumber.ToString() throws NullReferenceException when the reference
                    // is null, as after the parameterless constructor. The catch then returns the
                    // fixed error text instead of a line.
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.ARREFUNDCREDITCARD))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.BILL))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.BILLPAYMENTCHECK))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.BILLPAYMENTCREDITCARD))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.BUILDASSEMBLY))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.CHECK))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.CREDITCARDCHARGE))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.CREDITMEMO))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.DEPOSIT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.ESTIMATE))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.GENERALJOURNAL))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.INVENTORYADJUSTMENT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.INVENTORYTRANSFER))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.INVOICE))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.ITEMRECEIPT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.LIABILITYADJUSTMENT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.LIABILITYCHECK))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.PAYCHECK))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.PURCHASEORDER))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.RECEIVEPAYMENT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.SALESORDER))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.SALESRECEIPT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.SALESTAXPAYMENTCHECK))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.STATEMENTCHARGE))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.TODO))
                {
                    if (DueDate == DateTime.MaxValue)
                        duedatestr = "";
                    else
                        duedatestr = DueDate.Date.ToString("MM/dd/yyyy");
                    txnstr = "    " + Notes + "    " + TxnType + "   " + duedatestr ;
                }
                else if (TxnType.Equals(QBTransactionTYPE.TRANSFER))
                {
                    // TRANSFER is the only type that shows Amount rather than BalanceRemaining, so
                    // a maintainer adding a type here must pick which amount field to show.
                    txnstr = "        " + FullName + "   $" + Amount + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.YTDADJUSTMENT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.VENDORCREDIT))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.VEHICLEMILEAGE))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else if (TxnType.Equals(QBTransactionTYPE.TIMESHEET))
                {
                    txnstr = "        " + FullName + "   $" + BalanceRemaining + "   #" + ReferenceNumber.ToString() + "   " + TxnType + "   " + DueDate.Date.ToString("MM/dd/yyyy") + "   ";
                }
                else
                {
                    txnstr = "NOTSET";
                }
            }
            catch( Exception e )
            {
                // Errors are traced with type and ID for diagnosis, and the method still returns a
                // string so display code never sees an exception.
                TraceMessage.Error(string.Format(err1, TxnTypeStr, QBUniqueID) + e);
                return "Error invoking ToString on transaction";
            }
            
            return txnstr;
        }

        /// <summary>
        /// Enum form of the transaction type. Equals, IsValid, IsValidDueTxn and GetSortingIndex
        /// all read it.
        /// </summary>
        public QBTransactionTYPE TxnType { get; set; }
        /// <summary>
        /// Text view of TxnType through the shared converters. This is the type-level node ID in
        /// the tree and is also what the string constructors parse.
        /// </summary>
        public string TxnTypeStr
        {
            get
            {
                return LeftNavBarTypeConverters.ConvertQBTransactionTYPE2String(TxnType);
            }
            set
            {
                TxnType = LeftNavBarTypeConverters.ConvertString2QBTransactionTYPE(value);
            }
        }

        /// <summary>
        /// Kept as a string, but IsValid needs it to parse as a positive int. It is also the leaf
        /// ID in the tree and half of the equality key.
        /// </summary>
        public string QBUniqueID { get; set; }
        public string MemoString { get; set; }
        public string QtyBuiltString { get; set; }  // number of builds
        public string ReferenceNumber { get; set; }
        public string FullName { get; set; }
        public string EntityID { get; set; }        // ID of person/entity attached to transaction
        public string Notes { get; set; }           //used for To Dos as notes, used for attachment as path
        public string ToDoTypeName { get; set; }    //used for To Dos as the To Do resource/person type name
        public string QBEntityName { get; set; }
        public string ToDoDueTime { get; set; }     // Used only for To Dos, indicates if it's AM or PM
        public string ToDoPriority { get; set; }    // Used only for To Dos - defined as "High", "Medium", "Low"
        public string Amount { get; set; }
        public string BalanceRemaining { get; set; }
        public DateTime TxnDate { get; set; }
        /// <summary>
        /// Reads back "" for the MaxValue marker and yyyy-MM-dd otherwise. The setter accepts only
        /// null, "" or exactly yyyy-MM-dd. A whitespace-only string is not treated as empty and
        /// fails to parse.
        /// </summary>
        public string TxnDateStr
        {
            get
            {
                string txnDateStr;
                if (TxnDate == DateTime.MaxValue)
                {
                    txnDateStr = "";
                }
                else
                {
                    txnDateStr = TxnDate.ToString("yyyy-MM-dd");
                }
                return txnDateStr;
            }
            set
            {
                if (value == null || value.Equals(""))
                {
                    TxnDate = DateTime.MaxValue;
                }
                else
                {
                    // ParseExact with a null provider uses the current culture, and the result is
                    // truncated to midnight with .Date. A mismatch throws FormatException to the
                    // caller; only the constructors catch it.
                    TxnDate = DateTime.ParseExact(value, @"yyyy-MM-dd", null).Date;
                }
            }
        }

        public DateTime DueDate { get; set; }
        /// <summary>
        /// Same contract as TxnDateStr: "" means MaxValue, and the setter needs exactly yyyy-MM-dd
        /// or it throws FormatException.
        /// </summary>
        public string DueDateStr
        {
            get
            {
                string dueDateStr;
                if (DueDate == DateTime.MaxValue)
                {
                    dueDateStr = "";
                }
                else
                {
                    dueDateStr = DueDate.ToString("yyyy-MM-dd");
                }
                return dueDateStr;
            }
            set
            {
                if ( value == null || value.Equals(""))
                {
                    DueDate = DateTime.MaxValue;
                }
                else
                {
                    DueDate = DateTime.ParseExact(value, @"yyyy-MM-dd", null).Date;
                }
                
            }
        }

        public string Contact { get; set; }

        public TxnStatus Paid { get; set; }

        /// <summary>
        /// Getter returns the display label for Paid and falls back to "Open" for any value not
        /// listed. Its labels are the exact strings the setter accepts, so a value read here can be
        /// written back unchanged.
        /// </summary>
        public string PaidStr
        {
            get
            {
                string paidstr = "Open";
                if (Paid == TxnStatus.OPEN)
                {
                    paidstr = "Open";
                }
                else if (Paid == TxnStatus.CLOSED)
                {
                    paidstr = "Closed";
                }
                else if (Paid == TxnStatus.INACTIVE)
                {
                    paidstr = "Inactive";
                }
                else if (Paid == TxnStatus.PENDING)
                {
                    paidstr = "Pending";
                }
                else if (Paid == TxnStatus.INVOICEDFULL)
                {
                    paidstr = "Invoiced in Full";
                }
                else if (Paid == TxnStatus.PAID)
                {
                    paidstr = "Paid";
                }
                else if (Paid == TxnStatus.RECEIVEDINFULL)
                {
                    paidstr = "Received in Full";
                }
                return paidstr;
            }
            set
            {
                // Unlike the constructors, this setter compares case-sensitively, so "paid" or
                // "OPEN" match nothing and leave Paid unchanged. Null and "" both reset the status
                // to OPEN.
                if ( value == null ||
                    value.Equals("") ||
                    value.Equals("Open"))
                {
                    Paid = TxnStatus.OPEN;
                }
                else if (value.Equals("Closed"))
                {
                    Paid = TxnStatus.CLOSED;
                }
                else if (value.Equals("Inactive"))
                {
                    Paid = TxnStatus.INACTIVE;
                }
                else if (value.Equals("Pending"))
                {
                    Paid = TxnStatus.PENDING;
                }
                else if (value.Equals("Invoiced in Full"))
                {
                    Paid = TxnStatus.INVOICEDFULL;
                }
                else if (value.Equals("Paid"))
                {
                    Paid = TxnStatus.PAID;
                }
                else if (value.Equals("Received in Full"))
                {
                    Paid = TxnStatus.RECEIVEDINFULL;
                }
            }
        }

        public string AccountName { get; set; }
        public string AccountTo { get; set; }

        /// <summary>
        /// Free slot for callers to attach any object. Nothing in this class reads it, and Clone
        /// does not copy it.
        /// </summary>
        public object Tag { get; set; }


        /// <summary>
        /// Names of the properties that have a check. GetValidationError returns null at once for
        /// any name not in this list, so a new check needs both an entry here and a case in the
        /// switch below.
        /// </summary>
        private static readonly string[] ValidatedProperties = new[]
        {
            "TxnType",
            "QBUniqueID",
            "FullName",
            "Amount",
            "BalanceRemaining",
            "TxnDate",
            "DueDate",
            "AccountName",
        };

        /// <summary>
        /// Returns a resource message naming the problem, or null when the property passes or has
        /// no check. For example, "FullName" with FullName set to "   " returns
        /// Txn_Customer_Missing, while "Notes" returns null without any check.
        /// </summary>
        string GetValidationError(string propertyName)
        {
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;
            switch (propertyName)
            {
                case "TxnType":
                    error = ValidateTxnType();
                    break;
                case "QBUniqueID":
                    error = ValidateTransactionID();
                    break;
                case "FullName":
                    error = ValidateFullName();
                    break;
                case "Amount":
                    error = ValidateAmount();
                    break;
                case "BalanceRemaining":
                    error = ValidateBalanceRemaining();
                    break;
                case "TxnDate":
                    error = ValidateTxnDate();
                    break;
                case "DueDate":
                    error = ValidateDueDate();
                    break;
                case "AccountName":
                    error = ValidateAccountName();
                    break;
                default:
                    break;
            }
            return error;
        }

        /// <summary>
        /// Only NOTSET is rejected here. An unknown type that the converter mapped elsewhere is not
        /// detected.
        /// </summary>
        string ValidateTxnType()
        {
            if (TxnType == QBTransactionTYPE.NOTSET)
                return Properties.Resources.Txn_Type_Missing;

            return null;
        }

        /// <summary>
        /// Only checks that the ID is present. Unlike IsValid, it does not need the ID to be
        /// numeric or positive, so "ABC" passes here but fails IsValid.
        /// </summary>
        string ValidateTransactionID()
        {
            if (IsStringMissing(QBUniqueID))
                return Properties.Resources.QBUniqueID_Missing;

            return null;
        }

        string ValidateFullName()
        {
            if (IsStringMissing(FullName))
                return Properties.Resources.Txn_Customer_Missing;

            return null;
        }

        /// <summary>
        /// Blank or whitespace-only Amount returns the Txn_Balance_Missing resource, the same
        /// message BalanceRemaining uses.
        /// </summary>
        string ValidateAmount()
        {
            if (IsStringMissing(Amount))
                return Properties.Resources.Txn_Balance_Missing;

            return null;
        }

        string ValidateBalanceRemaining()
        {
            if (IsStringMissing(BalanceRemaining))
                return Properties.Resources.Txn_Balance_Missing;

            return null;
        }

        string ValidateTxnDate()
        {
            DateTime txnDate = TxnDate;
            return null;
        }

        string ValidateDueDate()
        {
            DateTime dueDate = DueDate;
            return null;
        }

        /// <summary>
        /// Only null is rejected. The empty string that the to-do constructor assigns passes,
        /// unlike fields checked with IsStringMissing.
        /// </summary>
        string ValidateAccountName()
        {
            if (AccountName == null)
                return Properties.Resources.Txn_AccountName_Missing;

            return null;
        }

        /// <summary>
        /// True for null, "", or text made only of whitespace, since Trim leaves an empty string.
        /// For example, "  " and "\t" both count as missing.
        /// </summary>
        static bool IsStringMissing(string value)
        {
            return (string.IsNullOrEmpty(value) || value.Trim() == string.Empty);
        }

        #endregion

        // =======================================================


        // Implement this method because a class implementing generic IEquatable<T>
        // should provide a type-safe method for equality testing.
        // For our purpose, we say a transaction is equal to another one if
        // the TxnType and QBUniqueID are the same
        public bool Equals(QBTransaction other)
        {
            if (TxnType == other.TxnType &&
                QBUniqueID == other.QBUniqueID)
                return true;
            return false;
        }

        #region INodeData implementation

        /// <summary>
        /// Every instance reports DueTransactions as its subtree, whatever its type or status.
        /// </summary>
        public TransactionStateType GetNodeSubTreeType()
        {
            return TransactionStateType.DueTransactions;
        }

        /// <summary>
        /// The state level uses the enum member's name, "DueTransactions", so all instances share
        /// one state node.
        /// </summary>
        public string GetStateLevelId()
        {
            return TransactionStateType.DueTransactions.ToString();
        }

        /// <summary>
        /// Type level groups entries by the converter's string for TxnType, so every bill falls
        /// under one node.
        /// </summary>
        public string GetTypeLevelId()
        {
            return TxnTypeStr;
        }

        /// <summary>
        /// Orders type groups BILL 1, INVOICE 2, STATEMENTCHARGE 3, SALESORDER 4, matching the four
        /// types IsValidDueTxn accepts. Every other type gets 5 and ties with the rest.
        /// </summary>
        public double GetSortingIndex()
        {
            double sortingIndex = 0;
            switch (TxnType)
            {
                case QBTransactionTYPE.BILL:
                    sortingIndex = 1;
                    break;
                case QBTransactionTYPE.INVOICE:
                    sortingIndex = 2;
                    break;
                case QBTransactionTYPE.STATEMENTCHARGE:
                    sortingIndex = 3;
                    break;
                case QBTransactionTYPE.SALESORDER:
                    sortingIndex = 4;
                    break;
                default:
                    sortingIndex = 5;
                    break;
            }
            return sortingIndex;
        }

        /// <summary>
        /// Leaf ID is the raw QBUniqueID, so two entries of the same type with the same ID map to
        /// the same leaf, just as Equals treats them as equal.
        /// </summary>
        public string GetLeafLevelId()
        {
            return QBUniqueID;
        }

        #endregion

    }

}
