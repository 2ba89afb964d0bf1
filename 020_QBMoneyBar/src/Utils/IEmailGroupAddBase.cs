/*
 * Execute calls RetrievePayLoadInformation once, then adds one group for each customer the
 * subclass reports. The other Retrieve methods and AddedEmailGroupCollection are left to
 * subclasses to wire up.
 */
using System;
using System.Collections.Generic;
using QBMoneyBar.Items;

namespace QBMoneyBar.Utils
{
    /// <summary>
    /// Builds the email groups of one cycle from a payload: reads it, then creates and adds one
    /// group per customer.
    /// </summary>
    internal abstract class IEmailGroupAddBase
    {
        protected abstract void RetrievePayLoadInformation(Object args);

        protected abstract void RetrieveCustomerGroupedTransactions(Object args);

        protected abstract void RetrieveEmailCCollection(Object args);

        protected abstract void RetrieveLockStatusGroupedByCustomer(Object args);

        protected abstract void RetrieveAttachmentNamesGroupedByCustomer(Object args);

        protected abstract int CustomersIncurrentCycle { get; }

        protected abstract EmailGroup CreateEmailGroup { get; }

        protected abstract void AddEmailGroup(EmailGroup EmailGroup);

        public abstract IEnumerable<EmailGroup> AddedEmailGroupCollection { get; }

        public void Execute(Object args)
        {
            RetrievePayLoadInformation(args);

            // The count is read again before each pass, so it must stay fixed once the payload has
            // been read.
            for (int customer = 0; customer < CustomersIncurrentCycle; customer++)
            {
                // CreateEmailGroup is a property read once per pass, so each read must yield a new
                // group.
                AddEmailGroup(CreateEmailGroup);
            }
        }
    }
}
