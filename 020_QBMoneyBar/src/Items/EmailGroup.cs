using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using QBMoneyBar.Model;

namespace QBMoneyBar.Items
{
    /// <summary>
    /// One customer's part of the consolidated email: addresses, subject and body (the defaults
    /// until the user edits them) and the customer's transactions, of which the ticked ones are sent.
    /// </summary>
    public class EmailGroup : EmailBaseItem
    {
        // The name's WPF brush, held as object so that the group also loads where WPF is absent.
        private object _nameBrush;
        private bool _emailGroupSelected;

        public EmailGroup(EmailCModelXml model, EmailCInfo emailInfo, string name, int recNum)
        {
            EmailInfo = emailInfo;
            Name = name;
            RecNum = recNum;
            Subject = new EmailSubject(model).Subject;
            Body = new EmailBody(model, name).Body;
            Transactions = new ObservableCollection<TransactionItem>();
        }

        public EmailCInfo EmailInfo { get; private set; }

        public string Name { get; private set; }

        public int RecNum { get; private set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public ObservableCollection<TransactionItem> Transactions { get; private set; }

        public Brush NameBrush
        {
            get { return (Brush)_nameBrush; }
            set
            {
                _nameBrush = value;
                NotifyPropertyChanged("NameBrush");
            }
        }

        public bool EmailGroupSelected
        {
            get { return _emailGroupSelected; }
            set
            {
                _emailGroupSelected = value;
                NotifyPropertyChanged("EmailGroupSelected");
            }
        }

        /// <summary>
        /// How many of the customer's transactions are ticked.
        /// </summary>
        public int TransactionsToSend
        {
            get { return Transactions.Count(t => t.TransactionItemSelected == true); }
        }

        public decimal Balance
        {
            get { return Transactions.Sum(t => t.AmountAsDecimal); }
        }

        /// <summary>
        /// Adds a transaction row; the host knows the group by the customer's record number.
        /// </summary>
        public void AddTransactionItem(EmailGroup ownerGroup, int id, string name, string transactionType, string docNumber, DateTime createDate, decimal amount, string attachmentName, double attachmentSize, int lockStatus)
        {
            Transactions.Add(new TransactionItem(ownerGroup, id, name, transactionType, docNumber, createDate, amount, attachmentName, attachmentSize, RecNum, lockStatus));
        }
    }
}
