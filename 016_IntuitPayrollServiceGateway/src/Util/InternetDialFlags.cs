/*
 * Dial option bits that combine, for example FORCE_PROMPT | UNATTENDED = 0xA000.
 */
using System;
using System.Runtime.InteropServices ;

namespace Intuit.Payroll.ServiceGateway.Util 
{	
    [ComVisible(false), Flags]
	public enum InternetDialFlags : int
	{		
		INTERNET_DIAL_FORCE_PROMPT = 0x2000,
		INTERNET_DIAL_SHOW_OFFLINE = 0x4000,
		INTERNET_DIAL_UNATTENDED = 0x8000
	}
}
