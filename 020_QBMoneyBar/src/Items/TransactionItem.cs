/*
 * Represents one transaction row that can be attached to an email group's message, carrying its
 * identity, date, amount and attachment details. Its selection flag is kept in step with a
 * ProxyToQb instance: selecting adds the transaction to the group's mail message and deselecting
 * removes it, while a second property changes only the local flag. Both raise change notification
 * under the same property name so bound views refresh.
 */
using System;
using System.Diagnostics;
using ManagedCommon.Utils;
using QBMoneyBar.Utils;

namespace QBMoneyBar.Items
{
    public sealed class TransactionItem : EmailBaseItem
    {
        public TransactionItem(
            EmailGroup ownerGroup,
            int id,
            string name,
            string transactionType,
            string docNumber,
            DateTime createDate,
            decimal amount,
            string attachmentList,
            double attachmentSize,
            int emailGroupNumber,
            int lockStatus)
        {
            OwnerGroup = ownerGroup;
            TransactionId = id;
            Name = name;
            TXType = transactionType;
            DocNumber = docNumber;
            EmailGroupNumber = emailGroupNumber;
            CreateDateAsDate = createDate;
            AmountAsDecimal = amount;
            AttachmentName = attachmentList;
            AttachmentSize = attachmentSize;
            // A lock status of exactly 1 marks the item as already selected; any other value
            // starts it unselected, without calling the proxy.
            this._transactionItemSelected = (lockStatus == 1);
            this.QBProxy = new ProxyToQb();
        }

        private ProxyToQb QBProxy { get; set; }
        public EmailGroup OwnerGroup { get; set; }
        public string TransactionIdAsString
        {
            get { return IntConverter.Convert(TransactionId); }
        }

        public int TransactionId { get; set; }
        public string TXType { get; set; }
        public string DocNumber { get; set; }
        public int EmailGroupNumber { get; set; }
        public DateTime CreateDateAsDate { get; set; }
        public string CreateDateAsString
        {
            get
            {
                return DateTimeConverterUtil.Convert(CreateDateAsDate);
            }
            set
            {
                CreateDateAsDate = DateTimeConverterUtil.TryParse(value).Value;
            }
        }
        public decimal AmountAsDecimal { get; set; }
        public string Name { get; set; }
        public string AttachmentName { get; set; }
        public double AttachmentSize { get; set; }

        bool _transactionItemSelected = false;

        /// <summary>
        /// Null writes and writes equal to the current state are ignored. Selecting sets the flag
        /// to whatever the proxy reports, so a refused add leaves it false while still raising the
        /// notification; deselecting removes first and only then clears the flag.
        /// </summary>
        public bool? TransactionItemSelected
        {
            get { return _transactionItemSelected; }
            set
            {
                try
                {
                    if (value != null && _transactionItemSelected != value.Value)
                    {
                        if (value.Value == true)
                        {
                            _transactionItemSelected = QBProxy.AddTransactionToMailMessage(EmailGroupNumber, TransactionId, TXType); 
                        }
                        else
                        {
                            QBProxy.RemoveTransactionFromMailMessage(EmailGroupNumber, TransactionId, TXType);
                            _transactionItemSelected = value.Value;
                        }

                        NotifyPropertyChanged("TransactionItemSelected");
                    }
                }
                catch (Exception ex)
                {
                    // Failures are traced with the email group number and transaction id and then
                    // rethrown, so the caller still sees the exception, and the flag keeps its
                    // prior value when the proxy call threw.
                    String s = "Set/Unset operation failed for customer {0}, transaction id {1}\n";
                    s = string.Format(s, EmailGroupNumber, TransactionId);
                    Trace.WriteLine(s + ex.ToString());
                    throw;
                }
            }
        }

        /// <summary>
        /// Updates only the local flag without touching the mail message, and notifies under
        /// TransactionItemSelected so bindings to the proxy-backed property also refresh.
        /// </summary>
        public bool? TransactionItemSelectedSimple
        {
            get { return _transactionItemSelected; }
            set
            {
                try
                {
                    if (value != null && _transactionItemSelected != value.Value)
                    {
                        _transactionItemSelected = value.Value;                        
                        NotifyPropertyChanged("TransactionItemSelected");
                    }
                }
                catch (Exception ex)
                {
                    String s = "Set/Unset operation failed for customer {0}, transaction id {1}\n";
                    s = string.Format(s, EmailGroupNumber, TransactionId);
                    Trace.WriteLine(s + ex.ToString());
                    throw;
                }
            }
        }
    }
}
