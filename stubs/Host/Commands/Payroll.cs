// The native host's part in the payroll gateway's jobs: it describes a credential field or an enrollment,
// hands a payment period request to the rules, and calls the gateway's web service (here its stand-in).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Services.Protocols;
using Host.Payroll;
using Intuit.Payroll.Rules.Api;
using Intuit.Payroll.ServiceGateway.Api;

namespace Host.Commands
{
    public static class PayrollCommands
    {
        [Command("payroll-validate-field", "VALUE NAME=VALUE...  validates a credential field's input, e.g. 0 FieldID=Token IsNumericOnly=true MinimumLength=4")]
        public static int ValidateField(string[] args)
        {
            var field = Fill(new CredentialFormInputField(), args.Skip(1));
            ValidationRule rule = CredentialValidatorFactory.CreateValidator(field);
            var errors = new ErrorList();
            rule.IsValid(new[] { args[0] }, ref errors);
            Console.WriteLine(field.FieldID + ": " + rule.GetType().Name);
            Console.WriteLine(errors.Count == 0 ? "valid" : string.Join(Environment.NewLine, errors.Select(e => "error: " + e)));
            return errors.Count == 0 ? 0 : 1;
        }

        [Command("payroll-validate-enrollment", "NAME=VALUE...  validates an enrollment and its agency credentials, e.g. AgencyCode=CA EnrollmentGroupId=G1 TransactionId=T1 Payload=x UserID=u PIN=1")]
        public static int ValidateEnrollment(string[] args)
        {
            var enrollment = new Enrollment();
            var credentials = new AgencyCredentials();
            Fill(enrollment, args.Where(a => typeof(Enrollment).GetProperty(Name(a)) != null));
            Fill(credentials, args.Where(a => typeof(Enrollment).GetProperty(Name(a)) == null));
            int refused = Check("enrollment", () => EnrollmentValidator.Validate(enrollment));
            refused += Check("agency credentials", () => AgencyCredentialsValidator.Validate(credentials));
            return refused == 0 ? 0 : 1;
        }

        [Command("payroll-soap-trace", "NAME=VALUE...  submits a payment to the gateway service's stand-in and prints the traced SOAP, e.g. TransactionId=T1 PeriodTypeCode=BiWeekly port=8765")]
        public static int SoapTrace(string[] args)
        {
            string port = args.Where(a => Name(a) == "port").Select(Value).DefaultIfEmpty("8765").First();
            var payment = Fill(new Payment(), args.Where(a => Name(a) != "port"));
            EFPEventMediator mediator = EFPEventMediator.GetInstance();
            OutboundSOAPEvent outbound = payload => Console.WriteLine("outbound: " + payload.Trim());
            InboundSOAPEvent inbound = payload => Console.WriteLine("inbound: " + payload.Trim());
            mediator.OutboundSOAP += outbound;
            mediator.InboundSOAP += inbound;
            try
            {
                using (var service = new GatewayService(int.Parse(port)))
                {
                    Console.WriteLine("result: " + new GatewayClient(service.Url).Submit(payment));
                }
                return 0;
            }
            catch (SoapException e)
            {
                Console.WriteLine("fault: " + e.Message);
                return 1;
            }
            finally
            {
                mediator.OutboundSOAP -= outbound;
                mediator.InboundSOAP -= inbound;
            }
        }

        [Command("payroll-accrual-date", "NAME=VALUE...  works out a payment's accrual date, e.g. UserFrequency=CustomMonthly AccrualDate=2024-02-14 UserScheduleNum=31 PaymentTemplateId=T SubmitMethodId=S FrequencyId=F")]
        public static int AccrualDate(string[] args)
        {
            var request = Fill(new PaymentPeriodRequest(), args);
            var cursor = new AccrualDateCursor(request.AccrualDate);
            try
            {
                new PaymentPeriodValidator(new AccrualDateScheduler(null)).Apply(request, ref cursor);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("refused: " + e.Message);
                return 1;
            }
            Console.WriteLine("accrual date: " + cursor.c().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return 0;
        }

        private static int Check(string what, Action validate)
        {
            try
            {
                validate();
                Console.WriteLine(what + ": valid");
                return 0;
            }
            catch (ValidationException e)
            {
                Console.WriteLine(what + ": refused: " + e.Message);
                return 1;
            }
        }

        private static string Name(string pair) => pair.Split('=')[0];

        private static string Value(string pair) => pair.Substring(pair.IndexOf('=') + 1);

        /// <summary>Sets the target's properties named in NAME=VALUE arguments.</summary>
        private static T Fill<T>(T target, IEnumerable<string> pairs)
        {
            foreach (string pair in pairs)
            {
                PropertyInfo property = typeof(T).GetProperty(Name(pair)) ?? throw new ArgumentException("unknown setting: " + pair);
                Type type = property.PropertyType == typeof(object) ? typeof(string) : property.PropertyType;
                property.SetValue(target, type.IsEnum ? Enum.Parse(type, Value(pair)) : Convert.ChangeType(Value(pair), type, CultureInfo.InvariantCulture));
            }
            return target;
        }

        /// <summary>The enrollment the host hands to the gateway (its COM object, absent).</summary>
        private sealed class Enrollment : IEFPEnrollment
        {
            public string AgencyCode { get; set; }
            public string AgencyDescription { get; set; }
            public string TransactionId { get; set; }
            public string EnrollmentGroupId { get; set; }
            public string Payload { get; set; }
        }

        /// <summary>The agency credentials the host hands to the gateway (its COM object, absent).</summary>
        private sealed class AgencyCredentials : IEFPAgencyCredentials
        {
            public string UserID { get; set; }
            public string PIN { get; set; }
        }
    }
}
