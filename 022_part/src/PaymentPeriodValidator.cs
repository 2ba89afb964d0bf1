/*
 * Checks a payment period request before it is handled: Apply validates the request and calls c
 * with the same request and cursor only if every check passes. Each failing check throws
 * ArgumentException at once, so later checks and the call to c are skipped.
 */
using Intuit.Payroll.Rules.Api;
using System;

internal class PaymentPeriodValidator : PaymentPeriodRuleBase
{
  public PaymentPeriodValidator(PaymentPeriodRuleBase next)
  {
    ek = next;
  }

  public override void Apply(IPaymentPeriodRequest request, ref AccrualDateCursor cursor)
  {
    ValidateRequest(request);
    this.c(request, ref cursor);
  }

  protected static void ValidateRequest(IPaymentPeriodRequest request)
  {
    DateTime accrualDate = new DateTime();
    string messageFormat = Module.a("륗খ付艜湮朠室均榮泐朒炔勖頠楂ꭤ厦搨旪ꆬ맮봰ｲꣴ꿶", 15);
    // Only RulesBased requests pass; any other type throws, with the type value in the message.
    switch (request.RequestType)
    {
      case PaymentPeriodRequestType.RulesBased:
        accrualDate = request.AccrualDate;
        // An unset accrual date, left at DateTime.MinValue, is rejected.
        if (accrualDate.Equals(DateTime.MinValue))
        {
          throw new ArgumentException(string.Format(messageFormat, (object)Module.a("ﱗ닙", 15), (object)accrualDate.ToShortDateString()));
        }
        break;
      default:
        throw new ArgumentException(string.Format(messageFormat, (object)Module.a("滗", 15), (object)request.RequestType));
    }
    // The three ids must each be non-null and non-empty, checked in this order.
    if (string.IsNullOrEmpty(request.PaymentTemplateId))
    {
      throw new ArgumentException(string.Format(messageFormat, (object)Module.a("躗풙쯛祝臟", 15), (object)request.PaymentTemplateId));
    }
    if (string.IsNullOrEmpty(request.SubmitMethodId))
    {
      throw new ArgumentException(string.Format(messageFormat, (object)Module.a("結", 15), (object)request.SubmitMethodId));
    }
    if (string.IsNullOrEmpty(request.FrequencyId))
    {
      throw new ArgumentException(string.Format(messageFormat, (object)Module.a("影Ꭹ汪폞勝뢔", 15), (object)request.FrequencyId));
    }
  }
}
