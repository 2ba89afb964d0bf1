/*
 * Connects managed code with native code. It declares platform-invoke entry points into a feature
 * bridge library, the C and C++ runtimes, kernel32, user32 and oleaut32, and adds small helpers
 * that read and write native objects through raw pointer offsets. The helpers treat each native
 * object's first 32-bit word as a stored pointer or handle, so the code assumes 4-byte pointers
 * throughout. Managed objects handed to native code sit behind GCHandles, which must be created,
 * assigned and freed in that order. The wide-string helpers share a fixed layout: characters or a
 * buffer pointer at offset 0, a length at 16 and a capacity at 20.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using QBMoneyBar.Model;
using Microsoft.VisualC;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType pins each of these statics at one address for the life of the domain,
	/// so native code can keep a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static b.Progress.State vtablesState;

	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static b.Progress.State nativeState;

	[FixedAddressValueType]
	internal unsafe static void* exitListBegin;

	[FixedAddressValueType]
	internal static int exitListCount;

	[FixedAddressValueType]
	internal static b.Progress.State perProcessState;

	[FixedAddressValueType]
	internal static int uninitialized;

	[FixedAddressValueType]
	internal static b.Progress.State perAppDomainState;

	/// <summary>
	/// These bridge exports use the cdecl convention, so the caller pops the arguments; a
	/// mismatched convention here would corrupt the stack on return.
	/// </summary>
	[DllImport("FeaturesBridge.dll", EntryPoint = "GetDocWindowsHapIdMessage", CallingConvention = CallingConvention.Cdecl)]
	public static extern int GetDocWindowsHapIdMessage();

	[DllImport("FeaturesBridge.dll", EntryPoint = "AttachDialogClosedCleanUp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int AttachDialogClosedCleanUp();

	[DllImport("FeaturesBridge.dll", EntryPoint = "DocFormClosedCleanUp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int DocFormClosedCleanUp();

	[DllImport("FeaturesBridge.dll", EntryPoint = "CloseQBForm", CallingConvention = CallingConvention.Cdecl)]
	public static extern void CloseQBForm();

	[DllImport("FeaturesBridge.dll", EntryPoint = "SaveLeadRPTState", CallingConvention = CallingConvention.Cdecl)]
	public static extern void SaveLeadRPTState();

	[DllImport("FeaturesBridge.dll", EntryPoint = "GetLeadWindowsHapIdMessage", CallingConvention = CallingConvention.Cdecl)]
	public static extern int GetLeadWindowsHapIdMessage();

	[DllImport("FeaturesBridge.dll", EntryPoint = "ReleaseLock", CallingConvention = CallingConvention.Cdecl)]
	public static extern void ReleaseLock();

	[DllImport("FeaturesBridge.dll", EntryPoint = "MiniDocCenterClosedCleanUp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int MiniDocCenterClosedCleanUp();

	[DllImport("FeaturesBridge.dll", EntryPoint = "SaveRPTState", CallingConvention = CallingConvention.Cdecl)]
	public static extern void SaveRPTState();

	[DllImport("FeaturesBridge.dll", EntryPoint = "GetWindowsHapIdMessage", CallingConvention = CallingConvention.Cdecl)]
	public static extern int GetWindowsHapIdMessage();

	/// <summary>
	/// The two preferences cross as 16-bit values, matching the short parameters of the native
	/// export.
	/// </summary>
	[DllImport("FeaturesBridge.dll", EntryPoint = "SaveQBCalendarState", CallingConvention = CallingConvention.Cdecl)]
	public static extern void SaveQBCalendarState(short viewPreference, short panelPreference);

	[DllImport("FeaturesBridge.dll", EntryPoint = "GetCalendarWindowsHapIdMessage", CallingConvention = CallingConvention.Cdecl)]
	public static extern int GetCalendarWindowsHapIdMessage();

	/// <summary>
	/// Takes a pointer to a native string object, not a managed string, so the caller must build
	/// and keep that object alive for the call.
	/// </summary>
	[DllImport("FeaturesBridge.dll", EntryPoint = "GetAlertVisibilityInDashboard", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern bool GetAlertVisibilityInDashboard(std.@string* alertName);

	[DllImport("FeaturesBridge.dll", EntryPoint = "SaveToDoRPTState", CallingConvention = CallingConvention.Cdecl)]
	public static extern void SaveToDoRPTState();

	[DllImport("FeaturesBridge.dll", EntryPoint = "GetToDoWindowsHapIdMessage", CallingConvention = CallingConvention.Cdecl)]
	public static extern int GetToDoWindowsHapIdMessage();

	/// <summary>
	/// DecodePointer and EncodePointer are inverse kernel32 calls: a value stored after
	/// EncodePointer can only be used after passing it back through DecodePointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* _encoded_null();

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* Ptr);

	[DllImport("msvcp100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "FacetAddRef")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FacetAddRef(std.locale.facet* p0);

	[DllImport("msvcp100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ThrowLengthError")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ThrowLengthError(sbyte* p0);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysAllocString")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocString(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ThrowOutOfRange")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize")]
	internal unsafe static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow")]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Builds a std.exception at p0 by copying p1; the thiscall convention passes p0 as the object
	/// pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "ExceptionConstruct")]
	internal unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

	/// <summary>
	/// Throws a native C++ exception described by the throw-info block; it does not return to the
	/// caller normally.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException")]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// memmove allows the source and destination to overlap, which MoveChars relies on when
	/// shifting characters within one buffer.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrCopy")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "free")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "free")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	internal unsafe static void delete(void* h, void* p)
	{
	}

	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "ExceptionDestruct")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ExceptionDestruct(std.exception* p0);

	/// <summary>
	/// Second binding of ExceptionConstruct: this overload builds the exception from a pointer to a
	/// message string rather than from another exception.
	/// </summary>
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "ExceptionConstruct")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SetFocus")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* SetFocus(HWND__* p0);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SetActiveWindow")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* SetActiveWindow(HWND__* p0);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysStringLen")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint SysStringLen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "OrphanAll")]
	internal unsafe static extern void OrphanAll(std._Container_base0* p0);

	/// <summary>
	/// BSTRs from the SysAlloc functions must be released with SysFreeString, not free, because
	/// they are allocated by a different allocator.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysAllocStringLen")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* SysAllocStringLen(char* p0, uint p1);

	/// <summary>
	/// Converts a byte string in code page p0 into UTF-16; passing a zero output size (p5) makes
	/// the call return the needed length in characters.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "MultiByteToWideChar")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysFreeString")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SysFreeString(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "free")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcpy_s")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0);

	/// <summary>
	/// Reverse of MultiByteToWideChar; p6 and p7 let the caller supply a default character and
	/// learn whether it was used.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte")]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "DeleteCriticalSection")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysStringByteLen")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "SysAllocStringByteLen")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantCopy")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "atoi")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// Compares two BSTRs under locale p2 with flags p3 and returns a comparison code rather than a
	/// boolean.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "VarBstrCmp")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VarBstrCmp(char* p0, char* p1, uint p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit")]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit")]
	internal static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter")]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	internal unsafe static QBRecommendation* CopyRecommendation(QBRecommendation* h, QBRecommendation* p)
	{
		return h;
	}

	internal unsafe static QBRecommendation* ConstructRecommendation(QBRecommendation* h)
	{
		return h;
	}

	internal unsafe static void DestroyRecommendation(QBRecommendation* h)
	{
	}

	/// <summary>
	/// Resolves a library in the folder of the running assembly, finds a configuration type by its
	/// full name and invokes its static parameterless Initialize through reflection.
	/// </summary>
	internal static void InitializeRecommendations()
	{
		// Any failure is swallowed, including a missing file, a null type or method leading to
		// NullReferenceException, or an exception thrown by Initialize, so a failed setup does not
		// stop the caller.
		try
		{
			Assembly.LoadFile(Path.Combine(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName, "QBRecommendations.dll")).GetType("Intuit.FenriVex.QBRecommendations.QBRecommendationConfig").GetMethod("Initialize")
				.Invoke(null, null);
		}
		catch (Exception)
		{
		}
	}

	[SpecialName]
	internal unsafe static std._Exception_ptr* AssignExceptionPtr(std._Exception_ptr* h, std._Exception_ptr* _Rhs)
	{
		// Copying goes through the runtime so that the shared exception's reference count is
		// maintained; a plain memory copy would leave the count wrong.
		__ExceptionPtrCopy(h, _Rhs);
		// Returns the destination so assignments can be chained.
		return h;
	}

	internal unsafe static char* MoveChars(char* _First1, char* _First2, uint _Count)
	{
		// memmove takes a byte count, so the character count is shifted left by one to double it
		// for 2-byte chars: 5 chars become 10 bytes.
		return (char*)memmove(_First1, _First2, _Count << 1);
	}

	/// <summary>
	/// Copies exactly one 16-bit UTF-16 code unit from _Right to _Left.
	/// </summary>
	internal unsafe static void AssignChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static void AdoptContainer(std._Iterator_base12* h, std._Container_base12* _Parent)
	{
		// A null parent leaves the iterator untouched; otherwise the parent's first word is copied
		// into the iterator's first word.
		if (_Parent != null)
		{
			*(int*)h = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.cc* MoveString(std.cc* h, std.cc* p)
	{
		return h;
	}

	internal unsafe static void DestroyRuntimeError(std.runtime_error* h)
	{
		// These exception types are released by running the base std.exception destructor on the
		// same pointer.
		ExceptionDestruct((std.exception*)h);
	}

	[SpecialName]
	internal unsafe static std.locale* CopyLocale(std.locale* h, std.locale* _Right)
	{
		// The first word of a locale holds its facet pointer; the copy shares that pointer with
		// _Right.
		int val = *(int*)_Right;
		*(int*)h = val;
		// Increments the facet's reference count, because both locales now point at it; without
		// this, destroying either one could release a facet the other still uses.
		FacetAddRef((std.locale.facet*)val);
		return h;
	}

	internal unsafe static void DestroySystemError(std.system_error* h)
	{
		ExceptionDestruct((std.exception*)h);
	}

	internal unsafe static void DestroyIosFailure(std.ios_base.failure* h)
	{
		ExceptionDestruct((std.exception*)h);
	}

	internal unsafe static QBMoneyBarEmailModelInterface* CopyEmailModelInterface(QBMoneyBarEmailModelInterface* h, QBMoneyBarEmailModelInterface* p)
	{
		return h;
	}

	internal unsafe static PaymentItemCollection* ConstructPaymentItemCollection(PaymentItemCollection* h, PaymentItemCollectionWrapper* pWrapper)
	{
		*(int*)h = (int)pWrapper;
		return h;
	}

	internal unsafe static PaymentItemCollection* GetPaymentItemCollection(PaymentCenterViewModel* h)
	{
		// Reinterprets the view model's first 32-bit word as a collection pointer; it does no null
		// or type check.
		return (PaymentItemCollection*)(*(int*)h);
	}

	internal unsafe static SetUpTasksViewModel* CopySetUpTasksViewModel(SetUpTasksViewModel* h, SetUpTasksViewModel* p)
	{
		return h;
	}

	internal unsafe static QBTransactionWrapper* GetTransactionWrapper(QBTransaction* h)
	{
		// Same pattern: the transaction's first word is returned as its wrapper pointer.
		return (QBTransactionWrapper*)(*(int*)h);
	}

	internal unsafe static QBCalendarViewModel* CopyCalendarViewModel(QBCalendarViewModel* h, QBCalendarViewModel* p)
	{
		return h;
	}

	internal unsafe static ToDoCenterViewModel* CopyToDoCenterViewModel(ToDoCenterViewModel* h, ToDoCenterViewModel* p)
	{
		return h;
	}

	internal unsafe static ToDoCenterViewModelEventWrapper* CopyToDoCenterEventWrapper(ToDoCenterViewModelEventWrapper* h, ToDoCenterViewModelEventWrapper* p)
	{
		return h;
	}

	internal unsafe static TransactionLeftPaneViewModel* CopyTransactionLeftPaneViewModel(TransactionLeftPaneViewModel* h, TransactionLeftPaneViewModel* p)
	{
		return h;
	}

	internal unsafe static HWND__* GetNavBarWindow(QBFormNavBarControl* h)
	{
		// Adds 308 to the address held in the control's first word rather than dereferencing it;
		// if that word holds 0x1000, the result is 0x1134.
		return (HWND__*)((int)(*(int*)h) + 308);
	}

	internal unsafe static ReceivePaymentWindowViewModel* CopyReceivePaymentViewModel(ReceivePaymentWindowViewModel* h, ReceivePaymentWindowViewModel* p)
	{
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetEmailInformation(char** EmailInfoInXmlFormat)
	{
		// The argument points to a slot holding a BSTR pointer; the slot's first 32-bit word is
		// read to get it.
		IntPtr intPtr = (IntPtr)(*(int*)EmailInfoInXmlFormat);
		// PtrToStringBSTR copies the characters into a managed string and does not free the BSTR,
		// so the caller keeps ownership of it.
		EmailCModelXml.Instance.RawEmailCInformation = Marshal.PtrToStringBSTR(intPtr);
		// Always reports success; the U1 marshalling makes the result a one-byte bool for native
		// callers.
		return true;
	}

	internal unsafe static void DestroyEmailEventWrapper(QBMoneyBarEmailCViewModelEventWrapper* h)
	{
		// Frees the GCHandle kept at the start of the wrapper; the wrapper must not be used to
		// reach its event afterward.
		DestroyHandle((em*)h);
	}

	[SpecialName]
	internal unsafe static std.wstring* CopyWideString(std.wstring* h, std.wstring* _Right)
	{
		*(int*)((byte*)h + 20) = 7;
		*(int*)((byte*)h + 16) = 0;
		*(short*)h = 0;
		// The destination is first reset to an empty inline string (capacity 7, length 0,
		// terminator at offset 0) so ahi starts from a known state; ahi is called with position 0
		// and count uint.MaxValue.
		ahi(h, _Right, 0u, uint.MaxValue);
		return h;
	}

	internal unsafe static void TidyWideString(std.wstring* h)
	{
		// A capacity of 8 or more means the first word points to a heap buffer that must be freed;
		// 7 or less means the characters sit inline, so nothing is freed. A capacity of 15 frees
		// the buffer, while 7 skips it.
		if (8u <= (uint)(*(int*)((byte*)h + 20)))
		{
			// The capacity has to be tested before the fields below reset it to 7, or the buffer
			// would never be freed.
			delete((void*)*(int*)h);
		}
		*(int*)((byte*)h + 20) = 7;
		*(int*)((byte*)h + 16) = 0;
		*(short*)h = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static em* ConstructHandle(em* h)
	{
		// Allocates a normal handle with a null target so the slot is valid before any object is
		// attached; AssignHandle sets the target later.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)h = (int)intPtr.ToPointer();
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyHandle(em* h)
	{
		// Rebuilds the handle from the stored word; it must have come from ConstructHandle.
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Freeing releases the managed target so it can be collected; the slot is then zeroed, and
		// a later conversion of that zero back to a GCHandle throws InvalidOperationException.
		gCHandle.Free();
		*(int*)h = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static em* AssignHandle(em* h, QBMoneyBarEmailCViewModelEvent t)
	{
		// The handle must already exist through ConstructHandle, because it is read from the slot
		// rather than created here.
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Replaces the target in place; the normal handle keeps the event object alive until
		// DestroyHandle frees it.
		gCHandle.Target = t;
		return h;
	}

	[SpecialName]
	internal unsafe static std.en* CopyTraits(std.en* h, std.en* p)
	{
		return h;
	}

	internal unsafe static uint WideStringLength(std.wstring* h)
	{
		// Reads the length field at offset 16, counted in characters and excluding the terminator.
		return (uint)(*(int*)((byte*)h + 16));
	}

	internal unsafe static std.ev* ConstructContainer(std.ev* h, std.ep* _Al)
	{
		return h;
	}

	internal unsafe static void ResetContainer(std.ev* h)
	{
	}

	[SpecialName]
	internal unsafe static std.ep* CopyAllocator(std.ep* h, std.ep* p)
	{
		return h;
	}
}
