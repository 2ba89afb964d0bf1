/*
 * Exposes WinInet functions through P/Invoke for attempting, dialing and hanging up an internet
 * connection, plus a helper that reports whether a connection exists.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Util
{
    [ComVisible(false)]
    public class WinInetWrapper
	{
		[DllImport("wininet.dll",CharSet=CharSet.Auto)]
		public static extern int InternetAttemptConnect(int dwReserved);

		[DllImport("wininet.dll",CharSet=CharSet.Ansi)]
		public static extern int InternetDial(IntPtr hwndParent,
			 [MarshalAs(UnmanagedType.LPStr)] string strConnection,
			[MarshalAs(UnmanagedType.U4)] int dwFlags,
			ref int dwConnection,int dwReserved);

		[DllImport("wininet.dll", CharSet=CharSet.Auto)]
		public static extern int InternetHangup(
			[MarshalAs(UnmanagedType.U4)] int nConnection,
			[MarshalAs(UnmanagedType.U4)] int dwReserved);

		[DllImport("wininet.dll")]
		public static extern bool InternetGetConnectedState
						(ref InternetConnectionState Description,int ReservedValue);

		public static bool IsConnectedToInternet()
		{
			// The state starts at zero and is filled in by the call; the helper keeps only the
			// boolean result and drops the returned state.
			InternetConnectionState flags = 0;
			return InternetGetConnectedState(ref flags, 0);
		}
	}	
}
