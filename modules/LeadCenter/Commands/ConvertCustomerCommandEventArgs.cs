namespace LeadCenter.Commands
{
    using System;

    /// <summary>
    /// A lead's conversion to a customer, with the result the host writes back: the new customer's
    /// record number, or an error type and its parameter.
    /// </summary>
    public class ConvertCustomerCommandEventArgs : EventArgs
    {
        public int CustomerRecNum { get; set; }
        public int ErrorType { get; set; }
        public string ErrorParam { get; set; }
    }
}
