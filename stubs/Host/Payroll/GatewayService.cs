// Stand-in for the payroll gateway's SOAP web service, on 127.0.0.1 at the port it is given: it reads each
// Submit request and answers with the submission's status and the period type it received, or a SOAP fault
// when the payment has no transaction id.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Intuit.Payroll.ServiceGateway.Processing;

namespace Host.Payroll
{
    public sealed class GatewayService : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener listener = new HttpListener();

        public GatewayService(int port)
        {
            Url = "http://127.0.0.1:" + port + "/gateway/";
            listener.Prefixes.Add(Url);
            LocalHttp.Serve(listener, Reply);
        }

        public string Url { get; }

        private static void Reply(HttpListenerContext context, string request)
        {
            XElement payment = XDocument.Parse(request).Descendants().First(e => e.Name.LocalName == "payment");
            XNamespace ns = GatewayClient.Namespace;
            string transactionId = (string)payment.Element(ns + "TransactionId");
            XElement body;
            if (string.IsNullOrEmpty(transactionId))
            {
                context.Response.StatusCode = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "the payment has no TransactionId"));
            }
            else
            {
                string received = (string)payment.Element(ns + "PeriodTypeCode") ?? "none";
                body = new XElement(ns + "SubmitResponse", new XElement(ns + "SubmitResult", EFEStatusCodes.EFE_SUBMIT + " " + transactionId + " period type: " + received));
            }
            byte[] answer = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body))).ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
