using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using ManagedCommon.WPF.MVVM;
using QBMoneyBar.Commands;
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using QBMoneyBar.Utils;

namespace QBMoneyBar.ViewModel
{
    /// <summary>
    /// Holds the consolidated email window's view model for the host and the window.
    /// </summary>
    public sealed class QBMoneyBarEmailCViewModelWrapper
    {
        private static readonly QBMoneyBarEmailCViewModelWrapper _instance = new QBMoneyBarEmailCViewModelWrapper();

        private QBMoneyBarEmailCViewModelWrapper()
        {
            ViewModel = new QBMoneyBarEmailCViewModel(EmailCModelXml.Instance);
        }

        public static QBMoneyBarEmailCViewModelWrapper Instance
        {
            get { return _instance; }
        }

        public QBMoneyBarEmailCViewModel ViewModel { get; private set; }

        /// <summary>
        /// The consolidated email window's view model: builds the customers' email groups, answers
        /// the host's requests for each customer's XML and passes the window's actions on.
        /// </summary>
        public class QBMoneyBarEmailCViewModel : ViewModelBase
        {
            // The window and its collection view are WPF objects, held as object so that the view
            // model also loads where WPF is absent.
            private object _consolidatedEmailWindow;
            private object _emailGroupCollectionView;
            private EmailGroup _activeEmailGroup;

            public QBMoneyBarEmailCViewModel(EmailCModelXml model)
            {
                Model = model;
            }

            /// <summary>
            /// Raised with each command for the host; the host's event sink runs it.
            /// </summary>
            public event Action<string, CommandKind> QBCommandRaised;

            public EmailCModelXml Model { get; private set; }

            public Window ConsolidatedEmailWindow
            {
                get { return (Window)_consolidatedEmailWindow; }
                set { _consolidatedEmailWindow = value; }
            }

            public CollectionView EmailGroupCollectionView
            {
                get
                {
                    if (_emailGroupCollectionView == null)
                        _emailGroupCollectionView = CollectionViewSource.GetDefaultView(Model.EmailGroups);
                    return (CollectionView)_emailGroupCollectionView;
                }
            }

            /// <summary>
            /// Adds one email group per customer of the payload: (the host's email information, the
            /// customers' transactions, their lock statuses, their attachment names).
            /// </summary>
            public void AddEmailGroupByCustomerSpecific(Tuple<string, IEnumerable<CustomerGroup>, IEnumerable<IEnumerable<int>>, IEnumerable<IEnumerable<string>>> payload)
            {
                var groupAdder = new EmailGroupAddImpl(Model);
                groupAdder.Execute(payload);
                foreach (EmailGroup emailGroup in groupAdder.AddedEmailGroupCollection)
                {
                    Model.EmailGroups.Add(emailGroup);
                }
            }

            /// <summary>
            /// The XML of the customer's ticked transactions, or null when none is ticked.
            /// </summary>
            public string XmlForTransactionsToBeEmailed(int customerRecordNumber)
            {
                return new XMLGeneratorForCustomerEmail(Model).Process(customerRecordNumber);
            }

            public void ChangeActiveEmailGroup(EmailGroup emailGroup)
            {
                new ActiveItemChange(Model).Process(ref _activeEmailGroup, emailGroup);
            }

            public void SortOnName(bool? ascending)
            {
                new SortOnName().Process(ascending);
            }

            public void SendConsolidatedEmail()
            {
                new EmailSendingStrategy().Process();
            }

            public void RaiseQBCommand(string command, CommandKind kind)
            {
                Action<string, CommandKind> handler = QBCommandRaised;
                if (handler != null)
                    handler(command, kind);
            }

            public void TriggerPropertyChangedNotification(string propertyName)
            {
                NotifyPropertyChanged(propertyName);
            }
        }
    }
}
