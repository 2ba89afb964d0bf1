// Stand-in for the payroll gateway's generated SOAP proxy (absent): the Submit call of the gateway's web
// service, carrying the gateway's two SOAP extensions (016 TraceExtension and PeriodTypeExtension).
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Intuit.Payroll.ServiceGateway.Adapter;

namespace Host.Payroll
{
    [WebServiceBinding(Name = "GatewayBinding", Namespace = Namespace)]
    public class GatewayClient : SoapHttpClientProtocol
    {
        public const string Namespace = "urn:payroll-gateway";

        public GatewayClient(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod(Namespace + "#Submit", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        [TraceExtension(Filename = "gateway-trace.log")]
        [PeriodTypeExtension(Priority = 1)]
        public string Submit(Payment payment)
        {
            return (string)Invoke("Submit", new object[] { payment })[0];
        }
    }

    [XmlType(Namespace = GatewayClient.Namespace)]
    public class Payment
    {
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Prefixes { get; set; } = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("ns1", GatewayClient.Namespace) });

        public string TransactionId { get; set; }

        public object PeriodTypeCode { get; set; }
    }
}
