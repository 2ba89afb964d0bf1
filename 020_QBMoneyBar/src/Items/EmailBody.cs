/*
 * Builds the body text of a consolidated customer email by filling a localized template with the
 * customer name and the company name and website taken from the model.
 */
using QBMoneyBar.Resources;
using QBMoneyBar.Model;

namespace QBMoneyBar.Items
{
    internal sealed class EmailBody : EmailBodyBase
    {
        public EmailBody(EmailCModelXml model, string customerName)
        {
            CustomerName = customerName;
            EmailCModelXml ecModel = model;
            CompanyName = ecModel.CompanyNameForEmail;
            CompanyWebsite = ecModel.CompanyWebsite;
        }
        public string Body
        {
            get
            {
                // The template is fetched on every read for the current UI culture; placeholders
                // 0, 1 and 2 receive customer name, company name and website.
                string CustomerBody = StringResources.ResourceManager.GetString("DefConsolidateEmailBody");
                return string.Format(CustomerBody, CustomerName, CompanyName, CompanyWebsite);
            }
        }

        private string CompanyName { get; set; }
        private string CompanyWebsite { get; set; }
        private string CustomerName { get; set; }
    }
}
