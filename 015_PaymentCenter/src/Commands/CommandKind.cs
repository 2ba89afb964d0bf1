/*
 * Names eight command kinds, covering display, QuickBooks-style execution, notes, email, text
 * messages and tracking.
 */
namespace PaymentCenter.Commands {
    public enum CommandKind {
        Display,
        ExecuteQBCommand,
        SendEmail,
        GetNotes,
        SendTextMessage,
        SaveNotes,
        EditEmail,
        TrackPaymentCenter
    }

}
