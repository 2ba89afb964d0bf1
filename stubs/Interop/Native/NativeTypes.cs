// Stand-ins for the native C++ runtime and Win32 types that the decompiled bridge (001, 002) names. The
// bridge reaches them only through pointers and byte offsets, so each is an empty struct.
#pragma warning disable 1591

public struct HWND__ { }
public struct HKEY__ { }
public struct tagVARIANT { }
public struct CRect { }
public struct _RTL_CRITICAL_SECTION { }
public struct _EXCEPTION_POINTERS { }
public struct _s__ThrowInfo { }

namespace std
{
    public struct cc { }
    public struct @string { }
    public struct wstring { }
    public struct en { }
    public struct ep { }
    public struct es { }
    public struct ev { }
    public struct hc { }
    public struct hn { }
    public struct hp { }
    public struct ii { }
    public struct ir { }
    public struct iu { }
    public struct exception { }
    public struct runtime_error { }
    public struct system_error { }
    public struct locale { public struct facet { } }
    public struct ios_base { public struct failure { } }
    public struct _Exception_ptr { }
    public struct _Container_base0 { }
    public struct _Container_base12 { }
    public struct _Iterator_base0 { }
    public struct _Iterator_base12 { }
    public struct _Nonscalar_ptr_iterator_tag { }
    public struct _Scalar_ptr_iterator_tag { }
}

namespace ATL
{
    public struct CAtlReleaseManagedClassFactories { }
    public struct CComBSTR { }
    public struct CComCriticalSection { }
    public struct CComVariant { }
    public struct CHandle { }
    public struct CRegKey { }
}

namespace msclr.interop.details
{
    public struct je { }
}
