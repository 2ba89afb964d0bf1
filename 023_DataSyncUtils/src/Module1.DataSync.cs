// The native host's functions that 023 calls through Module1 (the active company file's manager, the
// host's globals, the logged-in user, the identity manager's keys), answered by the host's stand-in in
// stubs/Interop/DataSync; FreeLibrary is kernel32's.
using System.Runtime.InteropServices;
using Interop.DataSync;

internal unsafe partial class Module1
{
    internal static DBMgr.IDBFileMgr* fek()
    {
        return CompanyFileHost.ActiveFileManager;
    }

    internal static void* ezg()
    {
        return CompanyFileHost.Globals;
    }

    internal static ushort GetCurrentUserID()
    {
        return CompanyFileHost.CurrentUserID;
    }

    internal static void ClearKeysOfQBIdentityManager()
    {
        CompanyFileHost.QIMKeysCleared++;
    }

    [DllImport("kernel32.dll")]
    internal static extern int FreeLibrary(HINSTANCE__* hLibModule);
}
