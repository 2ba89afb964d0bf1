// Stand-in for the mail editor control that the consolidated email window hosts (WpfQBMailEdit): only
// the message it edits, which the window reads and writes as the user moves between customers.
namespace WpfQBMailEdit
{
    public class QBMailEdit
    {
        public static QBMailMessage msg = new QBMailMessage();
    }

    public class QBMailMessage
    {
        public string To { get; set; }
        public string From { get; set; }
        public string CC { get; set; }
        public string Bcc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
