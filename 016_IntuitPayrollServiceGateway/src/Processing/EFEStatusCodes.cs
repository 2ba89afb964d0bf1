/*
 * Holds the status strings for EFE and agency submissions, acknowledgements and rejections; the
 * two reject codes contain a space where the other codes use an underscore.
 */
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Processing;
using Intuit.Payroll.ServiceGateway.Util;
using System.Xml.Serialization;

namespace Intuit.Payroll.ServiceGateway.Processing
{
	[ComVisible(false)]
	public class EFEStatusCodes
	{
		public static readonly string AGENCY_ACK = "AGENCY_ACK";
		public static readonly string EFE_REJECT = "EFE REJECT";
		public static readonly string AGENCY_SUBMIT = "AGENCY_SUBMIT";
		public static readonly string EFE_SUBMIT = "EFE_SUBMIT";
		public static readonly string AGENCY_REJECT = "AGENCY REJECT";
	}
}
