/*
 * Builds one EmailGroup per customer from a four-part payload, together with the transactions,
 * lock statuses and attachment names that belong to that customer. RetrievePayLoadInformation
 * unpacks the tuple into four parallel sequences and opens an enumerator over each, so it must run
 * before any group is created. CreateEmailGroup advances all four enumerators together. This pairs
 * the nth customer group with the nth EmailCInfo, the nth list of lock statuses and the nth list
 * of attachment names. AddEmailGroup then copies that customer's transactions into the group,
 * wrapping each one in a per-type class that decides the amount and type shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Resources;

using ManagedCommon.Utils.Tracing;
using QBMoneyBar;
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using QBMoneyBar.Resources;

namespace QBMoneyBar.Utils
{
    /// <summary>
    /// class helper class for QBMoneyBarEmailCViewModel::AddEmailGroupByCustomerSpecific method
    /// this class ensures that the complexity doesnt cross over 17
    /// </summary>
    internal sealed class EmailGroupAddImpl : IEmailGroupAddBase
    {
        /// <summary>
        /// TransactionsGroupedByCustomerName starts out null, and the other payload sequences stay
        /// unset until RetrievePayLoadInformation runs. The model passed in is the one given to
        /// each new EmailGroup.
        /// </summary>
        public EmailGroupAddImpl(EmailCModelXml model)
        {
            TransactionsGroupedByCustomerName = null;

            this.Model = model;
        }

        protected override void RetrievePayLoadInformation(Object args)
        {
            // All four retrievals cast args to the same Tuple<string, IEnumerable<CustomerGroup>,
            // IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>>, and any other
            // payload type throws InvalidCastException. The result list is also replaced, so each
            // call starts a new batch of groups.
            RetrieveCustomerGroupedTransactions(args);
            RetrieveEmailCCollection(args);
            RetrieveLockStatusGroupedByCustomer(args);
            RetrieveAttachmentNamesGroupedByCustomer(args);
            EmailGroupCollection = new List<EmailGroup>();
        }

        protected override void RetrieveCustomerGroupedTransactions(Object args)
        {
            // Item2 holds the customers with their transactions. The enumerator starts before the
            // first element and is moved only by CreateEmailGroup.
            TransactionsGroupedByCustomerName = ((Tuple<string, IEnumerable<CustomerGroup>, IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>>)args).Item2;
            TransactionsGroupedByCustomerNameIter = TransactionsGroupedByCustomerName.GetEnumerator();
        }


        protected override void RetrieveEmailCCollection(Object args)
        {
            // Item1 is an XML string, parsed by EmailItemsImpl.GetEmailItems into the EmailCInfo
            // collection.
            EmailInfoCollection = EmailCInfoCollection(((Tuple<string, IEnumerable<CustomerGroup>, IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>>)args).Item1);
            EmailInfoCollectionIter = EmailInfoCollection.GetEnumerator();
        }

        protected override void RetrieveLockStatusGroupedByCustomer(Object args)
        {
            // Item3 holds, per customer, one lock status per transaction, consumed in the same
            // order as that customer's transactions.
            LockStatusGroupedByCustomer = ((Tuple<string, IEnumerable<CustomerGroup>, IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>>)args).Item3;
            LockStatusGroupedByCustomerIter = LockStatusGroupedByCustomer.GetEnumerator();
        }

        protected override void RetrieveAttachmentNamesGroupedByCustomer(Object args)
        {
            // Item4 holds, per customer, one attachment name per transaction, consumed in the same
            // order as the lock statuses.
            AttachmentNamesGroupedByCustomerName = ((Tuple<string, IEnumerable<CustomerGroup>, IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>>)args).Item4;
            AttachmentNamesGroupedByCustomerNameIter = AttachmentNamesGroupedByCustomerName.GetEnumerator();
        }

        protected override int CustomersIncurrentCycle
        {
            // Count() enumerates the parsed EmailCInfo collection; the customer groups in Item2
            // are not consulted.
            get { return EmailInfoCollection.Count(); }
        }

        //---------TransactionsGroupedByCustomerName----------------

        private string CurrentCustomerName
        {
            get
            {
                string currentCustomerName = null;
                // Reading this property also sets CurrentCustomerRecNum. It is found by matching
                // the current customer's name against CustomerFullName in the repository's
                // customer list, and the first match wins. Any exception is traced with the name
                // (null if the failure came before the name was read) and then rethrown.
                try
                {
                    currentCustomerName = TransactionsGroupedByCustomerNameIter.Current.CustomerName;
                    var customers = QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList;
                    CurrentCustomerRecNum = customers.Where(x => x.CustomerFullName == currentCustomerName).FirstOrDefault().RecNum;
                    return currentCustomerName;
                }
                catch (Exception)
                {
                    TraceMessage.Error("Error in Retrieving RecNum for customer" + currentCustomerName);
                    throw;
                }
            }
        }

        /// <summary>
        /// Holds a meaningful value only after CurrentCustomerName has been read for the current
        /// customer.
        /// </summary>
        private int CurrentCustomerRecNum
        {
            get;
            set;
        }

        //---------EmailCInfoCollection----------------

        private EmailCInfo CurrentCustomerEmailCInfo
        {
            get { return EmailInfoCollectionIter.Current; }
        }

        protected override EmailGroup CreateEmailGroup
        {
            get
            {
                // Each call advances all four enumerators by one step, which keeps the four
                // payload sequences aligned by position.
                LockStatusGroupedByCustomerIter.MoveNext();
                EmailInfoCollectionIter.MoveNext();
                TransactionsGroupedByCustomerNameIter.MoveNext();
                AttachmentNamesGroupedByCustomerNameIter.MoveNext();

                // C# evaluates arguments left to right, so CurrentCustomerName runs and stores the
                // record number before CurrentCustomerRecNum is read in the same call.
                return new EmailGroup(Model, CurrentCustomerEmailCInfo, CurrentCustomerName, CurrentCustomerRecNum);
            }
        }

        //---------------CurrentCustomerTransactions------

        private IEnumerable<QBAllIncomeTransactionEntity> CurrentCustomerTransactions
        {
            // Transactions of the customer the enumerator currently points at, which is the one
            // chosen by the last CreateEmailGroup call.
            get { return TransactionsGroupedByCustomerNameIter.Current.Transactions; }
        }

        //------AddATransactionToEmailCInfo------------

        private void AddATransactionToEmailCInfo(EmailGroup emailGroup, QBAllIncomeTransactionEntity transactionItem, int lockStatus, string attachmentName)
        {
            // TransactionParser picks the wrapper class, which supplies the type, amount and date.
            // The attachment size passed on is the wrappers' fixed 60000 estimate.
            var transaction = TransactionParser(transactionItem);
            emailGroup.AddTransactionItem(emailGroup, transaction.TransactionId, transaction.Name,
                                                           transaction.Type, transaction.Num,
                                                           transaction.DateTime, transaction.Amount, attachmentName, transaction.AttachmentSize, lockStatus);
        }

        //------AddTransactionsToEmailCInfo------------

        private void AddTransactionsToEmailCInfo(EmailGroup EmailGroup, IEnumerable<int> lockStatusCollection, IEnumerable<string> attachmentNameCollection)
        {
            // Each enumerator is primed with one MoveNext so that Current points at the first
            // value, then advanced after each transaction, so the kth transaction gets the kth
            // lock status and attachment name. For example, with transactions [A, B], locks [0, 1]
            // and names ["a", "b"], A is added with 0 and "a", and B with 1 and "b".
            var lockStatusIter = lockStatusCollection.GetEnumerator();
            var attachmentNameIter = attachmentNameCollection.GetEnumerator();

            lockStatusIter.MoveNext();
            attachmentNameIter.MoveNext();

            int lockStatus;
            string attachementName;
            foreach (var transactionItem in CurrentCustomerTransactions)
            {
                lockStatus = lockStatusIter.Current;
                attachementName = attachmentNameIter.Current;

                AddATransactionToEmailCInfo(EmailGroup, transactionItem, lockStatus, attachementName);

                lockStatusIter.MoveNext();
                attachmentNameIter.MoveNext();
            }
        }

        protected override void AddEmailGroup(EmailGroup EmailGroup)
        {
            // Uses the lock and attachment lists that the last CreateEmailGroup moved to, so it
            // must follow CreateEmailGroup for the same customer. The group is filled before it
            // joins the result list.
            AddTransactionsToEmailCInfo(EmailGroup, LockStatusGroupedByCustomerIter.Current, AttachmentNamesGroupedByCustomerNameIter.Current);
            EmailGroupCollection.Add(EmailGroup);
        }

        /// <summary>
        /// return all EmailInfo Items
        /// </summary>
        private Collection<EmailCInfo> EmailCInfoCollection(string xmlStream)
        {
            return EmailItemsImpl.GetEmailItems(xmlStream);
        }

        private MoneyBarTransactionBase TransactionParser(QBAllIncomeTransactionEntity transactionEntity)
        {
            MoneyBarTransactionBase currentTransaction = null;

            // The flags are tested in this order and the first true one chooses the wrapper; an
            // entity with none of them set ends in an ArgumentException.
            if (transactionEntity.IsInvoice)
            {
                currentTransaction = new MoneyBarInvoice(transactionEntity);

            }
            else if (transactionEntity.IsCreditMemo)
            {
                currentTransaction = new MoneyBarCreditMemo(transactionEntity);
            }
            else if (transactionEntity.IsPayment)
            {
                currentTransaction = new MoneyBarPayment(transactionEntity);
            }
            else if (transactionEntity.IsEstimate)
            {
                currentTransaction = new MoneyBarEstimate(transactionEntity);
            }
            else if (transactionEntity.IsSalesReceipt)
            {
                currentTransaction = new MoneyBarSalesReceipt(transactionEntity);
            }
            else if (transactionEntity.IsRecievePayment)
            {
                currentTransaction = new MoneyBarReceivePayment(transactionEntity);
            }
            else if (transactionEntity.IsSalesOrder)
            {
                currentTransaction = new MoneyBarReceivePayment(transactionEntity);
            }
            else
            {
                throw new ArgumentException("transactionEntity" + transactionEntity.Type, " is not supported");
            }

            return currentTransaction;
        }

        /// <summary>
        /// Collects the filled groups. RetrievePayLoadInformation replaces it with an empty list,
        /// and AddedEmailGroupCollection exposes it to callers.
        /// </summary>
        private List<EmailGroup> EmailGroupCollection
        {
            get;
            set;
        }

        public override IEnumerable<EmailGroup> AddedEmailGroupCollection
        {
            get { return EmailGroupCollection; }
        }

        public IEnumerable<EmailCInfo> EmailInfoCollection
        {
            get;
            set;
        }

        public IEnumerator<EmailCInfo> EmailInfoCollectionIter
        {
            get;
            set;
        }

        private IEnumerable<CustomerGroup> TransactionsGroupedByCustomerName
        {
            get;
            set;
        }

        private IEnumerator<CustomerGroup> TransactionsGroupedByCustomerNameIter
        {
            get;
            set;
        }

        private IEnumerable<IEnumerable<int>> LockStatusGroupedByCustomer
        {
            get;
            set;
        }

        private IEnumerator<IEnumerable<int>> LockStatusGroupedByCustomerIter
        {
            get;
            set;
        }

        private IEnumerable<IEnumerable<string>> AttachmentNamesGroupedByCustomerName
        {
            get;
            set;
        }

        private IEnumerator<IEnumerable<string>> AttachmentNamesGroupedByCustomerNameIter
        {
            get;
            set;
        }

        private EmailCModelXml Model
        {
            get;
            set;
        }

        /// <summary>
        /// Base wrapper that reads display values from the entity. By default the amount is
        /// AmountDue and the date is Date, and subclasses override whatever differs.
        /// </summary>
        abstract class MoneyBarTransactionBase
        {
            protected MoneyBarTransactionBase(QBAllIncomeTransactionEntity transactionEntity)
            {
                // A null entity is rejected before any property is set.
                if (transactionEntity == null)
                {
                    throw new ArgumentNullException("transactionEntity", "is null in MoneyBarTransactionBase::MoneyBarTransactionBase");
                }

                // Uses the EmailCModelXml singleton rather than the model given to
                // EmailGroupAddImpl. The company name and the current process id are captured once
                // per wrapper.
                this.Model = EmailCModelXml.Instance;
                TransactionEntity = transactionEntity;
                CompanyNameForEmail = Model.CompanyNameForEmail;
                ProcessId = Process.GetCurrentProcess().Id.ToString();
            }

            public virtual int TransactionId
            {
                get { return TransactionEntity.TransId; }
            }

            public virtual string Name
            {
                get { return TransactionEntity.Name; }
            }

            public virtual string Type
            {
                get { return TransactionEntity.Type; }
            }

            public virtual string Num
            {
                get { return TransactionEntity.Num; }
            }

            public virtual DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public virtual decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }

            /// <summary>
            /// Same value for every transaction: the 60000 constant below, not a measured size.
            /// </summary>
            public double AttachmentSize
            {
                get { return xmlGenerateSize; }
            }

            protected QBAllIncomeTransactionEntity TransactionEntity
            {
                get;
                private set;
            }

            protected virtual string CompanyNameForEmail
            {
                get;
                set;
            }

            private string ProcessId
            {
                get;
                set;
            }

            private EmailCModelXml Model
            {
                get;
                set;
            }

            // Estimated transaction xml generation size about 60 KB
            const double xmlGenerateSize = 60000;

        }

        sealed class MoneyBarInvoice : MoneyBarTransactionBase
        {
            public MoneyBarInvoice(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }

        sealed class MoneyBarCreditMemo : MoneyBarTransactionBase
        {
            public MoneyBarCreditMemo(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }

        sealed class MoneyBarPayment : MoneyBarTransactionBase
        {
            /// <summary>
            /// Text shown as the type of an unpaid payment, loaded once from the "UnAppliedPayment"
            /// string resource by the static constructor.
            /// </summary>
            private static string unAppliedPayment;

            static MoneyBarPayment()
            {
                ResourceManager rm = StringResources.ResourceManager;
                unAppliedPayment = rm.GetString("UnAppliedPayment");
            }

            public MoneyBarPayment(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get
                {
                    return TransactionEntity.Date;
                }
            }

            /// <summary>
            /// An unpaid payment reports AmountDue and a paid one reports its Total. For example,
            /// with Total 500 and AmountDue 200, it shows 200 while Ispaid is false and 500 once
            /// Ispaid is true.
            /// </summary>
            public override decimal Amount
            {
                get
                {
                    if (!TransactionEntity.Ispaid)
                    {
                        return TransactionEntity.AmountDue;
                    }
                    else
                    {
                        return TransactionEntity.Total;
                    }
                }
            }

            /// <summary>
            /// An unpaid payment is labelled with the resource text instead of the entity's own
            /// type.
            /// </summary>
            public override string Type
            {
                get
                {
                    if (!TransactionEntity.Ispaid)
                    {
                        return unAppliedPayment;
                    }
                    else
                    {
                        return base.Type;
                    }

                }
            }
        }

        sealed class MoneyBarEstimate : MoneyBarTransactionBase
        {
            public MoneyBarEstimate(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }

        sealed class MoneyBarSalesReceipt : MoneyBarTransactionBase
        {
            public MoneyBarSalesReceipt(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }

        sealed class MoneyBarReceivePayment : MoneyBarTransactionBase
        {
            public MoneyBarReceivePayment(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }

        sealed class MoneyBarSalesOrder : MoneyBarTransactionBase
        {
            public MoneyBarSalesOrder(QBAllIncomeTransactionEntity currentTransactionItem)
                : base(currentTransactionItem)
            {

            }

            public override DateTime DateTime
            {
                get { return TransactionEntity.Date; }
            }

            public override decimal Amount
            {
                get { return TransactionEntity.AmountDue; }
            }
        }
    }
}
