/*
 * Bridges native callers and managed components by working directly on raw native memory layouts
 * through integer offsets. Short native strings keep their characters inline, and a growable array
 * of 4-byte pointers is kept as begin, end and capacity-end fields. GCHandle slots let native
 * structs refer to managed objects, and each handle must be allocated first, then given a target,
 * read, and finally freed, after which the slot is zeroed. The setup, sticky-note and to-do entry
 * points mostly forward plain values or wide strings to singleton managed view models,
 * repositories and entity loaders. Several helpers copy, move or detach native resources: BSTRs,
 * VARIANTs, kernel handles and registry keys.
 */
using std;

internal unsafe partial class Module1 {
    /// <summary>
    /// Resizes the string to _Newsize characters. The current length is read from offset 16.
    /// Shrinking or an equal size goes through bls, which erases from _Newsize to the end. Growing
    /// goes through cjb, which appends the difference filled with _Ch. For example, length 5 and
    /// _Newsize 8 appends three copies of _Ch.
    /// </summary>
    internal static void ciu(@string* h, uint _Newsize, sbyte _Ch) {
        var p = (uint)*(int*)((int)h + 16);
        if ((uint)_Newsize <= (uint)p) {
            bls(h, _Newsize, uint.MaxValue);
        } else {
            cjb(h, (uint)(_Newsize - p), _Ch);
        }
    }
    /// <summary>
    /// Returns the string to its empty inline state. The capacity at offset 20 decides ownership:
    /// 16 or more means the characters live in a heap buffer whose pointer sits at offset 0, so
    /// that buffer is deleted. Capacity is then reset to 15, length to 0, and the first byte to the
    /// terminator.
    /// </summary>
    internal static void cjd(RecommendationLibInterop* h) {
        var p = (RecommendationLibInterop*)((int)h + 20);
        if ((uint)16 <= (uint)*(int*)p) {
            delete((void*)*(int*)h);
        }
        *(int*)p = 15;
        *(int*)((int)h + 16) = 0;
        *(sbyte*)h = 0;
    }
    /// <summary>
    /// Copy-constructs from p. It first puts h into the empty inline state (capacity 15, length 0,
    /// terminator), so that blg starts from a valid string when it copies all of p from position 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static RecommendationLibInterop* cje(RecommendationLibInterop* h, RecommendationLibInterop* p) {
        *(int*)((int)h + 20) = 15;
        *(int*)((int)h + 16) = 0;
        *(sbyte*)h = 0;
        blg((@string*)h, (@string*)p, 0u, uint.MaxValue);
        return h;
    }
    /// <summary>
    /// Assigns p into an already constructed h. Unlike cje, it does not reset h first, because h
    /// already holds a valid string that blg can overwrite.
    /// </summary>
    internal static RecommendationLibInterop* cjf(RecommendationLibInterop* h, RecommendationLibInterop* p) {
        blg((@string*)h, (@string*)p, 0u, uint.MaxValue);
        return h;
    }
    /// <summary>
    /// Stores a new normal GCHandle to rec in the first field of h. This keeps rec reachable from
    /// native memory until the handle is freed.
    /// </summary>
    internal static RecommendationsWrapper* cjg(RecommendationsWrapper* h, Intuit.FenriVex.RecommendationsLib.Consumer.Recommendation rec) {
        var p = (int)((global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(rec)).ToPointer();
        *(int*)h = p;
        return h;
    }
    /// <summary>
    /// Same empty-then-copy construction as the other cje, with the source given as a plain string
    /// pointer.
    /// </summary>
    internal static RecommendationLibInterop* cje(RecommendationLibInterop* h, @string* accessPointId) {
        *(int*)((int)h + 20) = 15;
        *(int*)((int)h + 16) = 0;
        *(sbyte*)h = 0;
        blg((@string*)h, accessPointId, 0u, uint.MaxValue);
        return h;
    }
    /// <summary>
    /// Same handle allocation as cjg: the managed recommendation t is pinned to native memory
    /// through the first field of h.
    /// </summary>
    internal static jc* cji(jc* h, Intuit.FenriVex.RecommendationsLib.Consumer.Recommendation t) {
        var p = (int)((global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t)).ToPointer();
        *(int*)h = p;
        return h;
    }
    /// <summary>
    /// Appends *_Val to the pointer array. Offset 0 holds begin, offset 4 holds end and offset 8
    /// holds capacity end. The branch depends on whether _Val points into the array's own storage,
    /// because cjl may reallocate and leave such a pointer dangling.
    /// </summary>
    internal static void cjj(jg* h, RecommendationInterop** _Val) {
        // Outside [begin, end): the value can be read after any growth without risk.
        if ((uint)_Val >= (uint)*(int*)((int)h + 4) || (uint)*(int*)h > (uint)_Val) {
            // When end equals capacity end the array is full, so cjl is asked for room for at
            // least one more slot.
            if ((uint)*(int*)((int)h + 4) == (uint)*(int*)((int)h + 8)) {
                cjl(h, 1);
            }
            // The new element goes in the slot at the current end.
            var p = (RecommendationInterop**)((void*)*(int*)((int)h + 4));
            var s = p;
            var t = false;
            // The flag is set only once the copy has completed. The finally block therefore
            // deletes the slot only if the copy threw.
            try {
                if (p != null) {
                    *(int*)p = *(int*)_Val;
                }
                t = true;
            }
            finally {
                if (!t) {
                    delete((void*)(RecommendationInterop**)((void*)s), s);
                }
            }
            *(int*)((int)h + 4) += 4;
        } else {
            // _Val lies inside the array, so its index is saved before growth. For example, begin
            // 0x1000 and _Val 0x100C give (0xC >> 2) = index 3.
            var guarded = (uint)((int)_Val - (int)*(int*)h) >> 2;
            if ((uint)*(int*)((int)h + 4) == (uint)*(int*)((int)h + 8)) {
                cjl(h, 1);
            }
            // After a possible reallocation, begin is read again and the index is rebuilt into a
            // fresh address (3 * 4 + new begin).
            var x = *(RecommendationInterop***)h;
            var p = (RecommendationInterop**)((void*)(guarded * 4 + (int)x));
            var s = *(RecommendationInterop***)((int)h + 4);
            var t = false;
            try {
                if (s != null) {
                    *(int*)s = *(int*)p;
                }
                t = true;
            }
            finally {
                if (!t) {
                    delete((void*)s, s);
                }
            }
            *(int*)((int)h + 4) += 4;
        }
    }
    /// <summary>
    /// True only when _Ptr lies in [begin, end), the live elements; the capacity tail is excluded.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cjk(jg* h, RecommendationInterop** _Ptr) {
        return (uint)_Ptr < (uint)*(int*)((int)h + 4) && (uint)*(int*)h <= (uint)_Ptr;
    }
    internal static void cjm(jg* h, RecommendationInterop** p, RecommendationInterop** s) {
    }
    /// <summary>
    /// Capacity in elements: (capacity end - begin) bytes divided by 4.
    /// </summary>
    internal static uint cjo(jg* h) {
        return (uint)((int)*(RecommendationInterop***)((int)h + 8) - (int)*(RecommendationInterop***)h) >> 2;
    }
    /// <summary>
    /// Element count: (end - begin) bytes divided by 4.
    /// </summary>
    internal static uint cjp(jg* h) {
        return (uint)((int)*(RecommendationInterop***)((int)h + 4) - (int)*(RecommendationInterop***)h) >> 2;
    }
    /// <summary>
    /// Fixed maximum element count that the growth rule in cjr checks against.
    /// </summary>
    internal static uint cjq(jg* h) {
        return 1073741823u;
    }
    /// <summary>
    /// Picks the new capacity. The current capacity grows by half, the requested count is used if
    /// it is larger, and the requested count is also used when adding half would pass the
    /// 1073741823 cap.
    /// </summary>
    internal static uint cjr(jg* h, uint _Count) {
        // p is the current capacity in elements, and s is half of it, rounded down.
        var p = (uint)((int)*(RecommendationInterop***)((int)h + 8) - (int)*(RecommendationInterop***)h) >> 2;
        var s = p >> 1;
        if ((uint)(1073741823 - s) < (uint)p) {
            return _Count;
        } else {
            // Example: capacity 10 and _Count 11 give s 5 and t 15, so 15 is returned. Capacity 0
            // and _Count 1 give t 0, which is below 1, so 1 is returned.
            var t = s + p;
            if ((uint)t < (uint)_Count) {
                return _Count;
            } else {
                return t;
            }
        }
    }
    internal static void cjt(jg* h, RecommendationInterop** _First, RecommendationInterop** _Last) {
    }
    /// <summary>
    /// Releases storage from ckc with delete; the element count is not needed for this.
    /// </summary>
    internal static void cju(jh* h, RecommendationInterop** _Ptr, uint @__unnamed001) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Requests raw storage for _Count pointer slots from ckc.
    /// </summary>
    internal static RecommendationInterop** cjv(jh* h, uint _Count) {
        return ckc(_Count, 0);
    }
    /// <summary>
    /// Same element cap as cjq, here reported by the allocator.
    /// </summary>
    internal static uint cjw(jh* h) {
        return 1073741823u;
    }
    internal static RecommendationInterop** cjx(RecommendationInterop** _Val) {
        return _Val;
    }
    /// <summary>
    /// Construct-in-place: when _Pdest is non-null, the 4-byte pointer is copied from _Src. The
    /// flag-and-finally pattern deletes the destination only if the copy did not finish.
    /// </summary>
    internal static void cjy(jh* _Alval, RecommendationInterop** _Pdest, RecommendationInterop** _Src) {
        var p = false;
        try {
            if (_Pdest != null) {
                *(int*)_Pdest = *(int*)_Src;
            }
            p = true;
        }
        finally {
            if (!p) {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Same guarded copy as cjy; the destination address is kept in locals for the cleanup call.
    /// </summary>
    internal static void cjz(jh* _Alval, RecommendationInterop** _Pdest, RecommendationInterop** _Src) {
        var p726 = (void*)_Pdest;
        var p725 = (RecommendationInterop**)p726;
        var h = false;
        try {
            if (_Pdest != null) {
                *(int*)_Pdest = *(int*)_Src;
            }
            h = true;
        }
        finally {
            if (!h) {
                delete((void*)p725, p726);
            }
        }
    }
    /// <summary>
    /// Relocates the elements in [_First, _Last) to _Ptr and returns one past the last element
    /// written. memmove copes with overlapping ranges. For example, 12 bytes between _First and
    /// _Last give 3 elements, 12 bytes moved, and a result of _Ptr + 12.
    /// </summary>
    internal static RecommendationInterop** cka(jg* h, RecommendationInterop** _First, RecommendationInterop** _Last, RecommendationInterop** _Ptr) {
        var p = (uint)((((int)_Last - (int)_First) >> 2) * 4);
        return (RecommendationInterop**)((int)memmove((void*)_Ptr, (void*)_First, p) + (int)p);
    }
    internal static void ckb(RecommendationInterop** _First, RecommendationInterop** _Last, jh* _Al) {
    }
    /// <summary>
    /// Same guarded single-slot copy as cjy, used when the allocator constructs one element.
    /// </summary>
    internal static void ckd(jh* h, RecommendationInterop** _Ptr, RecommendationInterop** _Val) {
        var p = (void*)_Ptr;
        var s = (RecommendationInterop**)p;
        var t = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            t = true;
        }
        finally {
            if (!t) {
                delete((void*)s, p);
            }
        }
    }
    internal static RecommendationInterop** cke(RecommendationInterop** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Another guarded copy of one pointer slot into _Ptr. It is skipped when _Ptr is null.
    /// </summary>
    internal static void ckf(jh* h, RecommendationInterop** _Ptr, RecommendationInterop** _Val) {
        var p = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            p = true;
        }
        finally {
            if (!p) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    internal static RecommendationInterop** ckg(RecommendationInterop** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same byte count and result as cka, used to copy a range to _Dest for the allocator.
    /// </summary>
    internal static RecommendationInterop** ckh(RecommendationInterop** _First, RecommendationInterop** _Last, RecommendationInterop** _Dest, jh* _Al) {
        var p = (uint)((((int)_Last - (int)_First) >> 2) * 4);
        return (RecommendationInterop**)((int)memmove((void*)_Dest, (void*)_First, p) + (int)p);
    }
    /// <summary>
    /// Returns the default iterator tag value, which routes copies to the memmove overloads.
    /// </summary>
    internal static _Scalar_ptr_iterator_tag cki(RecommendationInterop** h, RecommendationInterop** p) {
        _Scalar_ptr_iterator_tag s = default(_Scalar_ptr_iterator_tag);
        return s;
    }
    internal static void ckb(RecommendationInterop** _First, RecommendationInterop** _Last, jh* _Al, _Scalar_ptr_iterator_tag @__unnamed003) {
    }
    /// <summary>
    /// Guarded copy of one pointer into _Ptr, with no allocator argument.
    /// </summary>
    internal static void ckj(RecommendationInterop** _Ptr, RecommendationInterop** _Val) {
        var p = (void*)_Ptr;
        var h = (RecommendationInterop**)p;
        var s = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            s = true;
        }
        finally {
            if (!s) {
                delete((void*)h, p);
            }
        }
    }
    internal static RecommendationInterop** ckk(RecommendationInterop** h) {
        return null;
    }
    /// <summary>
    /// The tag-selected memmove copy: (_Last - _First) rounded down to whole 4-byte elements,
    /// returning _Dest plus the bytes moved.
    /// </summary>
    internal static RecommendationInterop** ckl(RecommendationInterop** _First, RecommendationInterop** _Last, RecommendationInterop** _Dest, jh* @__unnamed003, RecommendationInterop** @__unnamed004, _Scalar_ptr_iterator_tag @__unnamed005) {
        var p = (uint)((((int)_Last - (int)_First) >> 2) * 4);
        return (RecommendationInterop**)((int)memmove((void*)_Dest, (void*)_First, p) + (int)p);
    }
    internal static SetUpTasksStartWorkWindow* ckm(SetUpTasksStartWorkWindow* h, SetUpTasksStartWorkWindow* p) {
        return h;
    }
    internal static SetUpTasksStartWorkWindow* ckn(SetUpTasksStartWorkWindow* h) {
        return h;
    }
    /// <summary>
    /// Returns the window handle kept in the shared field vp.
    /// </summary>
    internal static HWND__* ckp() {
        return vp;
    }
    /// <summary>
    /// Message hook that returns zero for every message and never touches the handled flag.
    /// </summary>
    internal static nint ckq(nint @__unnamed000, int msg, nint @__unnamed002, nint lParam, ref bool @__unnamed004) {
        return global::System.IntPtr.Zero;
    }
    internal static SetUpTasksViewModel* cks(SetUpTasksViewModel* h) {
        return h;
    }
    internal static void ckt(SetUpTasksViewModel* h) {
    }
    /// <summary>
    /// Forwards the contact counts to the singleton setup view model.
    /// </summary>
    internal static void cku(SetUpTasksViewModel* h, int customers, int vendors, int employees) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.setContacts(customers, vendors, employees);
    }
    internal static void ckv(SetUpTasksViewModel* h, int bankAccounts, int ccAccounts) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.setAccounts(bankAccounts, ccAccounts);
    }
    internal static void ckw(SetUpTasksViewModel* h, int serv, int nonInv, int inv) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.setItems(serv, nonInv, inv);
    }
    /// <summary>
    /// Copies the null-terminated wide string into a managed string on the singleton; the native
    /// buffer is not kept.
    /// </summary>
    internal static void ckx(SetUpTasksViewModel* h, char* contactsXML) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.contactNameXML = new global::System.String(contactsXML);
    }
    internal static void cky(SetUpTasksViewModel* h, char* accntsXML) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.accntNameXML = new global::System.String(accntsXML);
    }
    internal static void ckz(SetUpTasksViewModel* h, char* itemsXML) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.qbItemsXML = new global::System.String(itemsXML);
    }
    /// <summary>
    /// Passes the start position and size to the singleton, one property at a time.
    /// </summary>
    internal static void cla(SetUpTasksViewModel* h, int sX, int sY, int sW, int sH) {
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.StartX = sX;
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.StartY = sY;
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.SWidth = sW;
        SetUp.ViewModel.SetUpTasksWPFViewModel.Instance.SHeight = sH;
    }
    /// <summary>
    /// Owner cleanup: if the wrapper pointer stored at h is set, its GCHandle is freed before the
    /// wrapper memory is deleted, so no handle outlives its slot.
    /// </summary>
    internal static void clc(SetUpTasksViewModelEventWrapper* h) {
        var p = *(ViewModelEventsSetUpTasksWrapper**)h;
        if (p != null) {
            clg((dn*)p);
            delete((void*)p);
        }
    }
    /// <summary>
    /// Destroys the wrapper by freeing its handle. Its memory is deleted only when bit 0 of p is
    /// set, and the same address is returned either way.
    /// </summary>
    internal static void* cld(ViewModelEventsSetUpTasksWrapper* h, uint p) {
        clg((dn*)h);
        if ((p & 1) != 0) {
            delete((void*)h);
        }
        return h;
    }
    internal static void cle(ViewModelEventsSetUpTasksWrapper* h) {
        clg((dn*)h);
    }
    /// <summary>
    /// Allocates a GCHandle with no target and stores it in the slot. clh sets the real target
    /// later.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static dn* clf(dn* h) {
        var p = (int)((global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
        *(int*)h = p;
        return h;
    }
    /// <summary>
    /// Frees the handle held in the slot and zeroes the slot. Calling this on a zeroed slot would
    /// make GCHandle throw, so it runs once per allocation.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void clg(dn* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Free();
        *(int*)h = 0;
    }
    /// <summary>
    /// Points the existing handle at the events object t. clf must have filled the slot first.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static dn* clh(dn* h, SetUpTasksViewModelEvents t) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Target = t;
        return h;
    }
    /// <summary>
    /// The window handle is stored in the first field of the window struct.
    /// </summary>
    internal static HWND__* cli(SetUpTasksWindow* h) {
        return *(HWND__**)h;
    }
    internal static SetUpTasksWindow* clk(SetUpTasksWindow* h) {
        return h;
    }
    /// <summary>
    /// Builds the managed setup window with the two launch flags, gives it the native parent handle
    /// as QBParent, and shows it. The returned value is the parent handle that was passed in.
    /// </summary>
    internal static HWND__* cll(HWND__* parent, int x, int y, int width, int height, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool launchQBPadLater, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool launchImportLeads) {
        var p = new SetUp.SetupWindowMain((bool)launchQBPadLater, (bool)launchImportLeads);
        var @ref = new global::System.IntPtr((void*)parent);
        p.QBParent = @ref;
        ((global::System.Windows.Window)p).Show();
        return parent;
    }
    /// <summary>
    /// Saves state through SaveRPTState, as coi does for sticky notes.
    /// </summary>
    internal static void clm() {
        SaveRPTState();
    }
    internal static int cln(ATL.CComCriticalSection* h) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
        return 0;
    }
    /// <summary>
    /// Copy-constructs a BSTR. A null source gives a null result. Otherwise a buffer of the same
    /// byte length is allocated and the bytes are copied.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CComBSTR* bwn(ATL.CComBSTR* h, ATL.CComBSTR* src) {
        char* p;
        var s = (uint)*(sbyte**)src;
        if (s != 0) {
            if (s != null) {
                p = SysAllocStringByteLen(*(sbyte**)src, SysStringByteLen((char*)s));
            } else {
                p = SysAllocStringByteLen(null, 0);
            }
        } else {
            p = null;
        }
        *(char**)h = p;
        // A non-null source that produced a null copy means the allocation failed, and bws is
        // called with the error code.
        if ((uint)*(sbyte**)src != 0 && (uint)*(char**)h == 0) {
            bws(-2147024882);
        }
        return h;
    }
    /// <summary>
    /// Returns a fresh copy of the held BSTR, or null when none is held. The caller owns the copy.
    /// </summary>
    internal static char* clr(ATL.CComBSTR* h) {
        var p = (uint)*(sbyte**)h;
        if (p != 0) {
            if (p != null) {
                return SysAllocStringByteLen(*(sbyte**)h, SysStringByteLen((char*)p));
            } else {
                return SysAllocStringByteLen(null, 0);
            }
        } else {
            return null;
        }
    }
    /// <summary>
    /// Sets the type field to zero before VariantCopy, so the destination starts as an empty
    /// variant.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CComVariant* cmy(ATL.CComVariant* h, ATL.CComVariant* varSrc) {
        *(ushort*)h = 0;
        var p = VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc);
        // On a failing HRESULT, the variant is marked with type 10, the HRESULT is stored at
        // offset 8, and bws reports it.
        if (p < 0) {
            *(ushort*)h = 10;
            *(uint*)((int)h + 8) = (uint)p;
            bws(p);
        }
        return h;
    }
    /// <summary>
    /// Returns the raw VariantCopy HRESULT without any error handling.
    /// </summary>
    internal static int cmz(ATL.CComVariant* h, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)h, pSrc);
    }
    /// <summary>
    /// Same copy and failure marking as cmy, for an existing variant.
    /// </summary>
    internal static void cna(ATL.CComVariant* h, tagVARIANT* pSrc) {
        var p = VariantCopy((tagVARIANT*)h, pSrc);
        if (p < 0) {
            *(ushort*)h = 10;
            *(uint*)((int)h + 8) = (uint)p;
            bws(p);
        }
    }
    /// <summary>
    /// Move-construct: the kernel handle is taken from h, h is zeroed so the source no longer owns
    /// it, and the handle is stored in p.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CHandle* cnb(ATL.CHandle* p, ATL.CHandle* h) {
        var s = *(void**)h;
        *(int*)h = 0;
        *(void**)p = s;
        return p;
    }
    /// <summary>
    /// Attaches h without touching any handle p held before.
    /// </summary>
    internal static void cnc(ATL.CHandle* p, void* h) {
        *(void**)p = h;
    }
    /// <summary>
    /// Detaches the handle: it is returned to the caller, who now owns it, and the struct is
    /// zeroed.
    /// </summary>
    internal static void* cnd(ATL.CHandle* h) {
        void* ptr = *(void**)h;
        *(int*)h = 0;
        return ptr;
    }
    internal static ATL.CAtlReleaseManagedClassFactories* cnf(ATL.CAtlReleaseManagedClassFactories* h) {
        return h;
    }
    /// <summary>
    /// Registers cni to run at process exit through _atexit_m.
    /// </summary>
    internal static void cnh() {
        _atexit_m(&cni);
    }
    /// <summary>
    /// Move-construct of a registry key: the key handle is taken and all three source fields are
    /// zeroed. The destination gets the handle, with its other two fields set to zero.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CRegKey* cnj(ATL.CRegKey* h, ATL.CRegKey* key) {
        var p = *(HKEY__**)key;
        *(int*)key = 0;
        *(int*)((int)key + 4) = 0;
        *(int*)((int)key + 8) = 0;
        *(HKEY__**)h = p;
        *(int*)((int)h + 4) = 0;
        *(int*)((int)h + 8) = 0;
        return h;
    }
    /// <summary>
    /// Detaches the key handle, clears all three fields, and returns the handle to the caller.
    /// </summary>
    internal static HKEY__* cnk(ATL.CRegKey* h) {
        var p = *(HKEY__**)h;
        *(int*)h = 0;
        *(int*)((int)h + 4) = 0;
        *(int*)((int)h + 8) = 0;
        return p;
    }
    /// <summary>
    /// Attaches hKey and clears the two trailing fields. Any key held before is not closed here.
    /// </summary>
    internal static void cnl(ATL.CRegKey* h, HKEY__* hKey) {
        *(HKEY__**)h = hKey;
        *(int*)((int)h + 4) = 0;
        *(int*)((int)h + 8) = 0;
    }
    internal static StickyNoteViewModel* cnr(StickyNoteViewModel* h, StickyNoteViewModel* p) {
        return h;
    }
    internal static StickyNoteViewModel* cnu(StickyNoteViewModel* h) {
        return h;
    }
    internal static void cnv(StickyNoteViewModel* h) {
    }
    /// <summary>
    /// Copies the native note text into the singleton sticky-note view model.
    /// </summary>
    internal static void cnw(StickyNoteViewModel* h, char* value) {
        QBStickyNotes.ViewModel.StickyNoteViewModel.Instance.Note = new global::System.String(value);
    }
    internal static void cnx(StickyNoteViewModel* h, int sX, int sY, int sW, int sH) {
        QBStickyNotes.ViewModel.StickyNoteViewModel.Instance.StartX = sX;
        QBStickyNotes.ViewModel.StickyNoteViewModel.Instance.StartY = sY;
        QBStickyNotes.ViewModel.StickyNoteViewModel.Instance.SWidth = sW;
        QBStickyNotes.ViewModel.StickyNoteViewModel.Instance.SHeight = sH;
    }
    /// <summary>
    /// Same free-then-delete cleanup as clc, for the sticky-note events wrapper.
    /// </summary>
    internal static void cnz(StickyNoteViewModelEventWrapper* h) {
        var p = *(ViewModelEventsStickyNoteWrapper**)h;
        if (p != null) {
            cod((dq*)p);
            delete((void*)p);
        }
    }
    /// <summary>
    /// Frees the handle; the memory is deleted only when bit 0 of p is set.
    /// </summary>
    internal static void* coa(ViewModelEventsStickyNoteWrapper* h, uint p) {
        cod((dq*)h);
        if ((p & 1) != 0) {
            delete((void*)h);
        }
        return h;
    }
    internal static void cob(ViewModelEventsStickyNoteWrapper* h) {
        cod((dq*)h);
    }
    /// <summary>
    /// Handle lifecycle for sticky-note events, matching clf, clg and clh: allocate empty, set
    /// target, free and zero.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static dq* coc(dq* h) {
        var p = (int)((global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
        *(int*)h = p;
        return h;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void cod(dq* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Free();
        *(int*)h = 0;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static dq* coe(dq* h, StickyNoteViewModelEvents t) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Target = t;
        return h;
    }
    internal static StickyNoteWindow* cof(StickyNoteWindow* h, StickyNoteWindow* p) {
        return h;
    }
    internal static StickyNoteWindow* cog(StickyNoteWindow* h) {
        return h;
    }
    /// <summary>
    /// Creates and shows the sticky-note container owned by ownerHwnd, and returns ownerHwnd
    /// unchanged.
    /// </summary>
    internal static HWND__* coh(HWND__* ownerHwnd, int x, int y, int width, int height) {
        var p = new QBStickyNotes.StickyNoteContainer();
        var @ref = new global::System.IntPtr((void*)ownerHwnd);
        p.QBParent = @ref;
        ((global::System.Windows.Window)p).Show();
        return ownerHwnd;
    }
    internal static void coi() {
        SaveRPTState();
    }
    internal static StringHelper* coj(StringHelper* h) {
        return h;
    }
    /// <summary>
    /// Stores the wrapper pointer as the first field of the collection.
    /// </summary>
    internal static ToDoQbEntityCollection* cok(ToDoQbEntityCollection* h, ToDoQbEntityCollectionWrapper* pWrapper) {
        *(ToDoQbEntityCollectionWrapper**)h = pWrapper;
        return h;
    }
    internal static ToDoQbEntityWrapper* com(ToDoQbEntity* h) {
        return *(ToDoQbEntityWrapper**)h;
    }
    internal static ToDoCenterViewModel* cop(ToDoCenterViewModel* h) {
        return h;
    }
    internal static void coq(ToDoCenterViewModel* h) {
    }
    /// <summary>
    /// Deletes a to-do. A null entityId or entityTypeId becomes -1, and otherwise the text is
    /// parsed with atoi. GetToDo loads the request with the type text and id before DeleteToDo runs
    /// with the parsed type, id and to-do number.
    /// </summary>
    internal static void cor(ToDoCenterViewModel* h, sbyte* entityTypeId, sbyte* entityId, sbyte* todoId) {
        var p = -1;
        if (entityId != null) {
            p = atoi(entityId);
        }
        var t = (entityTypeId == null ? -1 : atoi(entityTypeId));
        var @string = new global::System.String((sbyte*)entityTypeId);
        var p1 = ToDoCenter.ViewModel.ToDoCenterFactory.GetToDoRequest();
        var iToDoRequest = p1;
        iToDoRequest.GetToDo(@string, p);
        var num = atoi(todoId);
        iToDoRequest.DeleteToDo(t, p, num);
    }
    /// <summary>
    /// Sets the repository connection string from the wide native string.
    /// </summary>
    internal static void cos(ToDoCenterViewModel* h, char* value) {
        ToDoCenter.Model.ToDoRepository.Instance.DbConnectionString = new global::System.String(value);
    }
    internal static void cot(ToDoCenterViewModel* h) {
        ToDoCenter.Model.ToDoRepository.Instance.CoFileOpened();
    }
    internal static void cou(ToDoCenterViewModel* h) {
        ToDoCenter.Model.ToDoRepository.CoFileClosed();
    }
    /// <summary>
    /// cov and cow pass the same handle-backed model and differ only in the flag given to
    /// HandleEdListNotification: false here, true in cow.
    /// </summary>
    internal static void cov(ToDoCenterViewModel* h, ToDoModelWrapper* ptrToDoModel) {
        ToDoCenter.Model.ToDoRepository.Instance.HandleEdListNotification(cpi((dz*)ptrToDoModel), (bool)false);
    }
    internal static void cow(ToDoCenterViewModel* h, ToDoModelWrapper* ptrToDoModel) {
        ToDoCenter.Model.ToDoRepository.Instance.HandleEdListNotification(cpi((dz*)ptrToDoModel), (bool)true);
    }
    /// <summary>
    /// Resolves the managed entity from its GCHandle and adds it through the loader keyed "1". The
    /// next two methods do the same with keys "2" and "3".
    /// </summary>
    internal static void cox(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("1").AddNewEntity(cph((dy*)ptrQbEntity));
    }
    internal static void coy(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("2").AddNewEntity(cph((dy*)ptrQbEntity));
    }
    internal static void coz(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("3").AddNewEntity(cph((dy*)ptrQbEntity));
    }
    /// <summary>
    /// Removes the handle-backed entity through loader "1". The next two methods use "2" and "3".
    /// </summary>
    internal static void cpa(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("1").DeleteEntity(cph((dy*)ptrQbEntity));
    }
    internal static void cpb(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("2").DeleteEntity(cph((dy*)ptrQbEntity));
    }
    internal static void cpc(ToDoCenterViewModel* h, ToDoQbEntityWrapper* ptrQbEntity) {
        ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("3").DeleteEntity(cph((dy*)ptrQbEntity));
    }
    /// <summary>
    /// Tears down the shared events wrapper in abv. The target is read through cpm and disposed if
    /// it is IDisposable. Only after that is the handle freed, the wrapper deleted, and abv
    /// cleared, so a second call does nothing.
    /// </summary>
    internal static void cpe() {
        if (abv != null) {
            var p = (ToDoViewModelEventsWrapper*)((void*)abv);
            var p1 = cpm((ea*)p) as global::System.IDisposable;
            if (p1 != null) {
                p1.Dispose();
            }
            var p2 = p;
            if (p != null) {
                cpk((ea*)p2);
                delete((void*)p2);
            }
            abv = null;
        }
    }
    internal static void* cpf(ToDoViewModelEventsWrapper* h, uint p) {
        cpk((ea*)h);
        if ((p & 1) != 0) {
            delete((void*)h);
        }
        return h;
    }
    internal static void cpg(ToDoViewModelEventsWrapper* h) {
        cpk((ea*)h);
    }
    /// <summary>
    /// Reads the handle in the slot and casts its target. An invalid cast throws.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static ToDoCenter.Model.QbEntity cph(dy* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        return (ToDoCenter.Model.QbEntity)p.Target;
    }
    [global::System.Security.SecuritySafeCritical]
    internal static ToDoCenter.Model.ToDoModel cpi(dz* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        return (ToDoCenter.Model.ToDoModel)p.Target;
    }
    /// <summary>
    /// Handle lifecycle for to-do events: allocate with no target here, set the target in cpl, and
    /// free in cpk.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static ea* cpj(ea* h) {
        var p = (int)((global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
        *(int*)h = p;
        return h;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void cpk(ea* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Free();
        *(int*)h = 0;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static ea* cpl(ea* h, ToDoViewModelEvents t) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        p.Target = t;
        return h;
    }
    [global::System.Security.SecuritySafeCritical]
    internal static ToDoViewModelEvents cpm(ea* h) {
        var @ref = new global::System.IntPtr(*(int*)h);
        var p = (global::System.Runtime.InteropServices.GCHandle)@ref;
        return (ToDoViewModelEvents)p.Target;
    }
    internal static HWND__* cpn(ToDoCenterWindow* h) {
        return *(HWND__**)h;
    }
    internal static ToDoCenterWindow* cpp(ToDoCenterWindow* h) {
        return h;
    }
    /// <summary>
    /// Builds a label for record recNum from loader "0". It returns null when no entity is found,
    /// and otherwise an ANSI string with a "Converted Lead - " or "Lead - " prefix. The buffer
    /// comes from Marshal.StringToHGlobalAnsi, so the caller must release it with FreeHGlobal.
    /// </summary>
    internal static sbyte* cpq(int recNum) {
        var qbEntity = ToDoCenter.DataAccess.EntityFactory.GetEntityLoader("0").GetEntity(recNum);
        nint p = default;
        if (qbEntity == null) {
            return null;
        }
        if (qbEntity.IsConverted) {
            p = global::System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(string.Concat("Converted Lead - ", qbEntity.QbEntityName));
        } else {
            p = global::System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(string.Concat("Lead - ", qbEntity.QbEntityName));
        }
        return (sbyte*)((global::System.IntPtr)p).ToPointer();
    }
    /// <summary>
    /// Opens the to-do editor. The request is loaded first, then the view model is bound to the
    /// parent window. A to-do number above 0 edits that to-do, so "7" edits to-do 7. Zero opens the
    /// add dialog, and a negative number opens nothing.
    /// </summary>
    internal static void cpr(HWND__* parent, sbyte* entityTypeId, sbyte* entityId, sbyte* todoId) {
        var p = -1;
        if (entityId != null) {
            p = atoi(entityId);
        }
        var @string = new global::System.String((sbyte*)entityTypeId);
        var p1 = ToDoCenter.ViewModel.ToDoCenterFactory.GetToDoRequest();
        var iToDoRequest = p1;
        iToDoRequest.GetToDo(@string, p);
        var @ref = new global::System.IntPtr((void*)parent);
        var p2 = ToDoCenter.ViewModel.ToDoCenterFactory.GetToDoViewModel(iToDoRequest, @ref);
        var num = atoi(todoId);
        if (num > 0) {
            iToDoRequest.LaunchEditToDo(p2, num);
        } else if (num == 0) {
            iToDoRequest.LaunchAddToDo(p2);
        }
    }
    /// <summary>
    /// Records the running flag in the shared field aby, which cpu reads back.
    /// </summary>
    internal static void cpt([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool isRunning) {
        aby = isRunning;
    }
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cpu() {
        return (bool)aby;
    }
}
