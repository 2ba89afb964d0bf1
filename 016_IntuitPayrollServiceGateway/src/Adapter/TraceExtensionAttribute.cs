/*
 * Attribute that attaches TraceExtension to the SOAP proxy method it marks.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Puts the TraceExtension on a proxy method
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	[ComVisible(false)]
	public sealed class TraceExtensionAttribute : SoapExtensionAttribute
	{
		public override Type ExtensionType => typeof(TraceExtension);

		/// <summary>
		/// Settable, so each use of the attribute can give its own value.
		/// </summary>
		public override int Priority { get; set; }

		public string Filename { get; set; }
	}
}
