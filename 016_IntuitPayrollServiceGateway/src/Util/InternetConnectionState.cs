/*
 * Bit flags for connection state. The values combine, for example LAN | PROXY = 0x06.
 */
using System;
using System.Runtime.InteropServices ;

namespace Intuit.Payroll.ServiceGateway.Util 
{	
    [ComVisible(false), Flags]
	public enum InternetConnectionState : int 
	{	
		INTERNET_CONNECTION_MODEM = 0x01,
		INTERNET_CONNECTION_LAN = 0x02,
		INTERNET_CONNECTION_PROXY = 0x04,
		/// <summary>
		/// No member uses 0x08, so that bit has no name here.
		/// </summary>
		INTERNET_RAS_INSTALLED = 0x10,
		INTERNET_CONNECTION_OFFLINE = 0x20,
		INTERNET_CONNECTION_CONFIGURED = 0x40		
	}	
}
