/*
 * Builds a consolidated email subject by inserting the company name from the model into a
 * localized template.
 */
using QBMoneyBar.Resources;
using QBMoneyBar.Model;

namespace QBMoneyBar.Items
{
    internal sealed class EmailSubject : EmailSubjectBase
    {
        public EmailSubject(EmailCModelXml model)
        {
            CompanyName = model.CompanyNameForEmail;
        }

        public string Subject
        {
            get 
            { 
                string CustomerSubject = StringResources.ResourceManager.GetString("DefConsolidateEmailSubject");
                return string.Format(CustomerSubject, CompanyName);
            }
        }

        /// <summary>
        /// Static, so every instance formats with the company name from the most recently
        /// constructed one.
        /// </summary>
        private static string CompanyName { get; set; }
    }
}
