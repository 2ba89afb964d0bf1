/*
 * Copies six mail fields one to one between an EmailGroup and a QBMailMessage.
 * GetEmailSettingsFromEditor writes the message into the group, and SetEmailSettingsIntoEditor
 * writes the group into the message. Addresses go through the group's EmailInfo; subject and body
 * sit on the group itself.
 */
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using WpfQBMailEdit;

namespace QBMoneyBar.Utils
{
    internal abstract class EmailEditorInterfaceBase
    {
        public abstract void GetEmailSettingsFromEditor(EmailGroup emailGroup, QBMailMessage msg);

        public abstract void SetEmailSettingsIntoEditor(EmailGroup emailGroup, QBMailMessage msg);
    }

    /// <summary>
    /// Moves a customer's addresses, subject and body between its email group and the mail editor.
    /// </summary>
    internal class EmailGroupEditorInterface : EmailEditorInterfaceBase
    {
        public EmailGroupEditorInterface(EmailCModelXml model)
        {
            Model = model;
        }

        private EmailCModelXml Model { get; set; }

        public override void GetEmailSettingsFromEditor(EmailGroup emailGroup, QBMailMessage msg)
        {
            // Values are assigned as they are, so a null or empty field in the message overwrites
            // the group's value.
            emailGroup.EmailInfo.ToAddress = msg.To;
            emailGroup.EmailInfo.FromAddress = msg.From;
            emailGroup.EmailInfo.CCAddresses = msg.CC;
            emailGroup.EmailInfo.BccAddresses = msg.Bcc;
            emailGroup.Subject = msg.Subject;
            emailGroup.Body = msg.Body;
        }

        public override void SetEmailSettingsIntoEditor(EmailGroup emailGroup, QBMailMessage msg)
        {
            // Both methods map the same six pairs, so a field added to one must also be added to
            // the other or it is lost on the round trip.
            msg.To = emailGroup.EmailInfo.ToAddress;
            msg.From = emailGroup.EmailInfo.FromAddress;
            msg.CC = emailGroup.EmailInfo.CCAddresses;
            msg.Bcc = emailGroup.EmailInfo.BccAddresses;
            msg.Subject = emailGroup.Subject;
            msg.Body = emailGroup.Body;
        }
    }
}
