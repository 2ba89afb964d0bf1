using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Puts the PeriodTypeExtension on a proxy method
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	[ComVisible(false)]
	public sealed class PeriodTypeExtensionAttribute : SoapExtensionAttribute
	{
		public override Type ExtensionType => typeof(PeriodTypeExtension);

		public override int Priority { get; set; }
	}
}
