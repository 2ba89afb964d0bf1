/*
 * Declares the overdue and almost-overdue payment filters, plus three action kinds marked not yet
 * implemented.
 */
namespace PaymentCenter.ViewModel {
    public enum PaymentFilter { Overdue, AlmostOverdue };

    public enum NotYetImplementedType {
        SendEmailToAllOverdueCust,
        SendEmailToAllAlmostOverdueCust,
        SendTextMessage,
    }

}
