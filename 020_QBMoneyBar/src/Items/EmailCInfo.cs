/*
 * Carries the addressing details of one email: recipient, chosen sender and a list of sender
 * addresses, copy and blind-copy addresses, and the salutation.
 */
using System.Collections.Generic;

namespace QBMoneyBar.Items
{
    public class EmailCInfo
    {
        public EmailCInfo(
            string toAddress, 
            string fromAddress, 
            List<string> fromAddressList, 
            string ccAddresses, 
            string bccAddresses, 
            string salutation)
        {
            // Values are stored exactly as given, with no checks; Name is not set here and stays
            // null until assigned.
            ToAddress = toAddress;
            FromAddress = fromAddress;
            FromAddressList = fromAddressList;
            CCAddresses = ccAddresses;
            BccAddresses = bccAddresses;
            Salutation = salutation;
        }

        public string Name { get; set; }
        public string ToAddress { get; set; }
        public string FromAddress { get; set; }
        public List<string> FromAddressList { get; set; }
        public string CCAddresses { get; set; }
        public string BccAddresses { get; set; }
        public string Salutation { get; set; }
    }
}
