/*
 * Connects native callers to managed components: calendar preferences and window hooks, form nav
 * bar and dashboard event wrappers, user identity and company file sync, invoice records,
 * sync-manager notifications, and helpers that work on native ANSI string objects directly through
 * their memory layout. Native wrapper objects keep a GCHandle value in their first four bytes; the
 * RootInit, RootSet and RootFree helpers (plus RootGet for invoices) allocate that handle empty,
 * point it at a managed object, read it back and release it, so Init must come before Set or Get
 * and Free must come last. Static flags shared across calls record whether the calendar or
 * diagnostics windows are running and whether the dashboard view has been built. Many methods turn
 * failures into false returns, flags on the managed object or swallowed exceptions instead of
 * throwing to the native side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Windows;
using System.Security;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Runtime.InteropServices;

using DataSyncUtils;
using ManagedCommon.Utils.Tracing;
using QBCalendar.Model;
using QBCalendar.ViewModel;
using QBProActiveView;
using QBProActiveView.AlertsEngine;
using QBProActiveView.DashBoard.ViewModel;
using SetUp.IPPAPIs;
using SetUp.QIM;
using QBFormNavBar.ViewModel;
using QBFormNavBar.PerfMon;
using QBFormNavBar.Tracing;
using QBFormNavBar;
using QBFormNavBar.BackgroundTask;
using QBFormNavBar.DataStore.CustomIcons;
using QBFormNavBar.Model;
using QBFormNavBar.Parser;
using QBFormNavBar.States;
using TransactionLeftPane.Model;
using WpfQBMailEdit;
using Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient;
using DataSyncUtils;

internal partial class Module1
{
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetView(QBCalendarViewModel* h, short viewPref, short lastSavedView)
    {
        // The native handle h is never read; every calendar setter acts on the process-wide
        // CalendarViewModel singleton and reports false when no calendar view model exists yet,
        // otherwise passing through the view model's own result.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetCalendarView(viewPref, lastSavedView);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetDaysInWeek(QBCalendarViewModel* h, short daysInWeek)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetDaysinWeek(daysInWeek);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetPanelState(QBCalendarViewModel* h, short panelPref, short lastSavedPanelState)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetPanelState(panelPref, lastSavedPanelState);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetFilterSelected(QBCalendarViewModel* h, short FilterPref)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetFilterSelected(FilterPref);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetUpcomingRange(QBCalendarViewModel* h, short UpcomingPref)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetUpcomingRange(UpcomingPref);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CalendarSetPastDueRange(QBCalendarViewModel* h, short PastDuePref)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
		{
			return false;
		}
		return QBCalendar.ViewModel.CalendarViewModel.Instance.SetPastDueRange(PastDuePref);
    }
    internal static unsafe void CalendarEventWrapperDestroy(QBCalendarViewModelEventWrapper* h)
    {
        // The first four bytes of the outer wrapper hold a pointer to the events wrapper; a zero
        // there means nothing was attached, so the handle release and delete are skipped.
        QBCalendarViewModelEventsWrapper* t = (QBCalendarViewModelEventsWrapper*)*((int*)h);
        if (t != null)
        {
            // The GCHandle must be freed before the memory holding it is deleted, or the handle
            // value would be lost and the managed events object would stay reachable.
            CalendarEventsRootFree((dr*)t);
            Module1.delete(t);
        }
    }
    internal static unsafe void* CalendarEventsWrapperDeletingDestructor(QBCalendarViewModelEventsWrapper* h, uint p)
    {
        CalendarEventsRootFree((dr*)h);
        // Bit 0 of p decides whether the memory itself is released: with p = 1 the handle is freed
        // and the block deleted, with p = 0 only the handle is freed and the caller keeps
        // ownership of the storage.
        if ((((uint)p) & 1U) != 0)
        {
            Module1.delete(h);
        }
        return h;
    }
    internal static unsafe void CalendarEventsWrapperDestroy(QBCalendarViewModelEventsWrapper* h)
    {
        CalendarEventsRootFree((dr*)h);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe QBCalendar.Model.QBTransaction GetCalendarTransaction(dk* h)
    {
        // The first word of h is taken as a GCHandle value; the cast to QBTransaction throws
        // InvalidCastException if the handle targets some other type.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        return (QBCalendar.Model.QBTransaction)g.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe dr* CalendarEventsRootInit(dr* h)
    {
        // A normal GCHandle with no target is created so the slot is valid before any managed
        // object is attached; CalendarEventsRootSet later supplies the target.
        IntPtr t = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = (int)t.ToPointer();
        return h;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void CalendarEventsRootFree(dr* h)
    {
        // Rebuilds the GCHandle from the stored word, frees it and zeroes the slot, so the slot
        // reads as empty afterwards and the same handle value is not reused.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        g.Free();
        *((int*)h) = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe dr* CalendarEventsRootSet(dr* h, QBCalendarViewModelEvents t)
    {
        // Only the handle's target changes; the handle value stored in the slot stays the same, so
        // earlier readers of the slot see the new object.
        IntPtr p = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)p;
        g.Target = t;
        return h;
    }
    internal static unsafe HWND__* CalendarWindowGetHandle(QBCalendarWindow* h)
    {
      // The window handle is read from the first pointer-sized field of the native window object.
      return (*((HWND__**)h));
    }
    internal static unsafe QBCalendarWindow* CalendarWindowInit(QBCalendarWindow* h)
    {
        return h;
    }
    internal static void SetCalendarRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
    {
        // uk is shared with IsCalendarRunning and CalendarWindowHook, which clears it when the
        // window handles message 2.
        uk = isRunning;
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static bool IsCalendarRunning()
    {
        return uk;
    }
    internal static IntPtr CalendarWindowHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        // On message 2 the current view and panel preferences are read from the singleton and
        // saved before the running flag is cleared, so the next open can restore them.
        if (msg == 2)
        {
			short viewPreference = QBCalendar.ViewModel.CalendarViewModel.Instance.GetCalendarViewPreference();
			short panelPreference = QBCalendar.ViewModel.CalendarViewModel.Instance.GetCalendarPanelPreference();
			SaveQBCalendarState(viewPreference, panelPreference);
			uk = false;
        }
        else
        {
            // uj caches a message id fetched once; while it is still 0 every call asks for it
            // again, and after that the cached value is compared with each incoming message.
            if (uj == 0)
            {
                uj = GetCalendarWindowsHapIdMessage();
            }

            if (uj == msg)
            {
                string hapId = QBCalendar.ViewModel.CalendarViewModel.Instance.GetHapID();

                // When the matching message arrives, the HapID's UTF-16 characters are copied into
                // the caller's buffer at lParam, hapId.Length characters with no trailing null; a
                // null or empty id copies nothing.
                if (hapId != null && hapId.Length > 0)
                {
                    Marshal.Copy(hapId.ToCharArray(),0,lParam,hapId.Length);
                }
            }
        }
            
        // The hook always returns zero and never sets handled, so every message still reaches the
        // window's normal processing.
        return IntPtr.Zero;
    }
    internal static void SaveCalendarState(short viewPreference, short panelPreference)
    {
        SaveQBCalendarState(viewPreference, panelPreference);
	}
    internal static unsafe QBFormNavBarControl* FormNavBarControlInit(QBFormNavBarControl* h)
    {
        return h;
    }
    /// <summary>
    /// The nav bar copy, init, destroy and position entry points do no work; copy and init just
    /// return the destination pointer they were given.
    /// </summary>
    internal static unsafe QBFormNavBarViewModel* FormNavBarViewModelCopy(QBFormNavBarViewModel* h, QBFormNavBarViewModel* p)
    {
        return h;
    }
    internal static unsafe QBFormNavBarViewModel* FormNavBarViewModelInit(QBFormNavBarViewModel* h)
    {
        return h;
    }
    internal static unsafe void FormNavBarViewModelDestroy(QBFormNavBarViewModel* h)
    {
    }
    internal static unsafe void FormNavBarViewModelSetPosition(QBFormNavBarViewModel* h, int sX, int sY, int sW, int sH)
    {
    }
    internal static unsafe void FormNavBarEventWrapperDestroy(QBFormNavBarViewModelEventWrapper* h)
    {
        // Same release order as the calendar wrapper: read the inner pointer from the first word,
        // free its GCHandle, then delete the block.
        ViewModelEventsQBFormNavBarWrapper* t = (ViewModelEventsQBFormNavBarWrapper*)*((int*)h);
        if (t != null)
        {
            FormNavBarEventsRootFree((eg*)t);
            Module1.delete(t);
        }
    }
    internal static unsafe void* FormNavBarEventsWrapperDeletingDestructor(ViewModelEventsQBFormNavBarWrapper* h, uint p)
    {
        // p = 1 frees the handle and deletes the wrapper; any value with bit 0 clear only frees
        // the handle.
        FormNavBarEventsRootFree((eg*)h);
        if ((((uint)p) & 1U) != 0)
        {
            Module1.delete(h);
        }
        return h;
    }
    internal static unsafe void FormNavBarEventsWrapperDestroy(ViewModelEventsQBFormNavBarWrapper* h)
    {
        FormNavBarEventsRootFree((eg*)h);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe eg* FormNavBarEventsRootInit(eg* h)
    {
        // Allocates an empty GCHandle for the nav bar events slot; FormNavBarEventsRootSet fills
        // in the target later.
        IntPtr t = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = (int)t.ToPointer();
        return h;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FormNavBarEventsRootFree(eg* h)
    {
        // Frees the nav bar events handle and zeroes the slot so the slot no longer refers to a
        // released handle.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        g.Free();
        *((int*)h) = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe eg* FormNavBarEventsRootSet(eg* h, QBFormNavBarViewModelEvents t)
    {
        IntPtr p = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)p;
        g.Target = t;
        return h;
    }
    internal static unsafe uint AnsiLength(sbyte* _First)
    {
        // Counts bytes up to the terminating zero: "ab" gives 2, and an empty string gives 0
        // because the loop is skipped when the first byte is already zero.
        sbyte* t = _First;
        if (*_First != 0)
        {
            do
            {
                ++t;
            }
            while (*t != 0);
        }
        return ((uint)((int)(t - (sbyte*)_First)));
    }
    internal static unsafe sbyte* AnsiMove(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // Returns memmove's result, which is the destination pointer.
        return ((sbyte*)memmove(_First1, _First2, _Count));
    }
    internal static unsafe void AnsiAssign(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }
    /// <summary>
    /// Returns the destination unchanged; the identity state lives in the QBIdentityManager
    /// singleton, not in the native wrapper.
    /// </summary>
    internal static unsafe QBIdentityManagerCPPWrapper* IdentityManagerCopy(QBIdentityManagerCPPWrapper* h, QBIdentityManagerCPPWrapper* p)
    {
        return h;
    }
    internal static unsafe void RemoveUserIdentity(QBIdentityManagerCPPWrapper* h)
    {
        SetUp.QIM.QBIdentityManager.Instance.RemoveUserIdentityInformation();
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUserSignedIn(QBIdentityManagerCPPWrapper* h)
    {
        // Signed in means the singleton reports a non-empty current IAM user; a null or empty name
        // counts as signed out.
        return System.String.IsNullOrEmpty(SetUp.QIM.QBIdentityManager.Instance.GetCurrentIAMUser()) != true;
    }

    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StartCompanyFileSync(QBIdentityManagerCPPWrapper* h)
    {

        try
        {
            // A login is attempted only when no OAuth tokens are cached; if tokens exist, Login is
            // not called, and a failed login stops the sync before any company is created.
            if ((SetUp.QIM.QBIdentityManager.Instance.GetOauthTokens() == null) && (SetUp.QIM.QBIdentityManager.Instance.Login() == false))
            {
                return false;
            }
            // The IPP company is created under the current company name, and its realm id from the
            // response becomes the company id passed together with the tokens to the sync starter.
            if (IPPOperationMgr.IPPinstance.CreateIPPCompany(QBInformation.GetCurrentCompanyName(), false) == false)
            {
                return false;
            }
            string compId = IPPOperationMgr.IPPinstance.GetCompResponse().RealmId;
            // The tokens are fetched again here rather than reused from the earlier check, so they
            // include any obtained by the Login call above.
            CompanyFileSyncStarter.Instance().SetSyncParameters(SetUp.QIM.QBIdentityManager.Instance.GetOauthTokens(), compId);
            CompanyFileSyncStarter.Instance().StartSetupForCompanyFileNow();
            return true;
        }
        catch (System.Exception ex)
        {
            // Any exception in the sequence is logged with its full text and turned into a false
            // result instead of reaching the native caller.
            ManagedCommon.Utils.Tracing.TraceMessage.Error("StartCompanyFileSyncFromQB Failed, Error: " + ex.ToString());
        }
        return false;
    }

    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetOauthTokenString(QBIdentityManagerCPPWrapper* h, std.@string* tokensOut)
    {
        bool hasValidTokens = false;
        var tokens = SetUp.QIM.QBIdentityManager.Instance.GetOauthTokens();
        // Only a non-empty AccessKey counts as valid; the other three values are put in the string
        // even when they are null or empty.
        if (tokens != null && tokens.AccessKey != null && tokens.AccessKey.Length > 0)
        {
            object[] arr = { tokens.AccessKey, tokens.AccessKeySecret, tokens.ConsumerKey, tokens.ConsumerKeySecret };
            // The tokens are formatted as
            // AccessKey=...&AccessKeySecret=...&ConsumerKey=...&ConsumerKeySecret=..., converted
            // to ANSI in unmanaged memory and measured by scanning to the terminating zero.
            sbyte* t = (sbyte*)Marshal.StringToHGlobalAnsi(String.Format("AccessKey={0}&AccessKeySecret={1}&ConsumerKey={2}&ConsumerKeySecret={3}", arr)).ToPointer();
            sbyte* p = t;
            if (*t != 0)
            {
                do
                {
                    ++p;
                }
                while (*p != 0);
            }
            // The measured length excludes the terminator; the unmanaged buffer is released right
            // after blg is called, so nothing may keep the pointer t.
            blg(tokensOut, t, ((uint)((int)(p - t))));
            Marshal.FreeHGlobal(new IntPtr(t));
            hasValidTokens = true;
        }
        return hasValidTokens;
    }
    internal static unsafe std.@string* AnsiStringConstruct(std.@string* h, sbyte* _Ptr)
    {
        *((int*)((byte*)h + 20)) = 15;
        *((int*)((byte*)h + 16)) = 0;
        *((sbyte*)h) = 0;
        sbyte* t = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ++t;
            }
            while (*t != 0);
        }
        // The length is measured up to the first zero byte, so "abc" passes 3 to blg.
        int y = (int)(t - (sbyte*)_Ptr);
        blg(h, _Ptr, ((uint)y));
        return h;
    }
    internal static unsafe void AnsiStringTidy(std.@string* h)
    {
        // A capacity of 16 or more means the first word is a pointer to a separately allocated
        // buffer, which must be deleted; smaller capacities keep the characters inside the object
        // itself.
        if (16 <= ((uint)(*((int*)((byte*)h + 20)))))
        {
            Module1.delete((void*)*((int*)h));
        }
        *((int*)((byte*)h + 20)) = 15;
        *((int*)((byte*)h + 16)) = 0;
        *((sbyte*)h) = 0;
    }
    internal static unsafe std.@string* AnsiStringAssign(std.@string* h, sbyte* _Ptr)
    {
        // AnsiStringAssign and AnsiStringAssignPointer work the same way: measure the
        // zero-terminated source and return whatever blg returns for that pointer and length.
        sbyte* t = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ++t;
            }
            while (*t != 0);
        }
        int y = (int)(t - (sbyte*)_Ptr);
        return blg(h, _Ptr, ((uint)y));
    }
    internal static unsafe std.@string* AnsiStringAssignPointer(std.@string* h, sbyte* _Ptr)
    {
        sbyte* t = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ++t;
            }
            while (*t != 0);
        }
        int y = (int)(t - (sbyte*)_Ptr);
        return blg(h, _Ptr, ((uint)y));
    }
    internal static unsafe uint AnsiStringSize(std.@string* h)
    {
        // The size field at offset 16 holds the character count, excluding the terminator.
        return ((uint)(*((int*)((byte*)h + 16))));
    }
    internal static unsafe std.es* AnsiAllocatorHolderInit(std.es* h, std.en* _Al)
    {
        return h;
    }
    internal static unsafe void AnsiAllocatorHolderDestroy(std.es* h)
    {
    }
    internal static unsafe std.en* AllocatorInit(std.en* h)
    {
        return h;
    }
    /// <summary>
    /// The count argument is ignored; the block is released through Module1.delete.
    /// </summary>
    internal static unsafe void AllocatorDeallocate(std.en* h, sbyte* _Ptr, uint count)
    {
        Module1.delete(_Ptr);
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnsiStringInside(std.@string* h, sbyte* _Ptr)
    {
        // Reports whether _Ptr points into the string's current characters. Example: an inline
        // string "hi" at address A gives true for A or A+1 and false for A+2, because only
        // addresses up to start + size - 1 qualify.
        if (_Ptr != null)
        {
            uint t = (uint)(*((int*)((byte*)h + 20)));
            sbyte* y;
            // The character start depends on capacity: a heap pointer in the first word when
            // capacity is 16 or more, otherwise the object's own address.
            if (16 <= t)
            {
                y = (sbyte*)*((int*)h);
            }
            else
            {
                y = ((sbyte*)h);
            }
            if (_Ptr >= y)
            {
                sbyte* p;
                if (16 <= t)
                {
                    p = (sbyte*)*((int*)h);
                }
                else
                {
                    p = ((sbyte*)h);
                }
                if ((p + (*((int*)((byte*)h + 16)))) > _Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }
    internal static unsafe uint AnsiStringMaxSize(std.@string* h)
    {
        // The string limit is uint.MaxValue - 1 and the allocator limit is uint.MaxValue.
        return 4294967294;
    }
    internal static unsafe uint AllocatorMaxSize(std.en* h)
    {
        return 4294967295;
    }
    internal static unsafe QBInvoiceDataWrapper* InvoiceDataGetWrapper(QBInvoiceData* h)
    {
        // The first word of the native invoice object is the pointer to its wrapper, which in turn
        // holds the GCHandle for the managed QBInvoiceData.
        return (QBInvoiceDataWrapper*)(*((int*)h));
    }
    internal static unsafe QBInvoiceData* InvoiceDataConstruct(QBInvoiceData* h, char* fullName, char* refNum, char* dueDate, char* amount, char* paid, char* master, char* date, char* voided, char* pending)
    {
        *((int*)h) = 0;
        // The slot is zeroed first, so if the wrapper cannot be created or bma throws, the native
        // object still reads as having no wrapper.
        TransactionLeftPane.Model.QBInvoiceData invoiceData = new TransactionLeftPane.Model.QBInvoiceData();
        if (invoiceData != null)
        {
            // A 4-byte block is allocated for the wrapper, just room for the handle word; if bma
            // throws, the block is deleted and the exception passed on to the caller.
            QBInvoiceDataWrapper* t = ((QBInvoiceDataWrapper*)(@new(4)));
            QBInvoiceDataWrapper* ind;
            try
            {
                if (t != null)
                {
                    ind = bma(t, invoiceData);
                }
                else
                {
                    ind = null;
                }
            }
            catch
            {
                Module1.delete(t);
                throw;
            }
            *((int*)h) = (int)ind;
            if (ind != null)
            {
                // Only the first five arguments are checked for null; when they are all present
                // all nine fields are copied, and any exception during the copy leaves the object
                // marked as not constructed instead of failing.
                if (fullName != null && refNum != null && dueDate != null && amount != null && paid != null)
                {
                    try
                    {
                        InvoiceRootGet((eh*)*((int*)h)).CustomerName = new string(fullName);
                        InvoiceRootGet((eh*)*((int*)h)).InvoiceID = new string(refNum);
                        InvoiceRootGet((eh*)*((int*)h)).DueDateStr = new string(dueDate);
                        InvoiceRootGet((eh*)*((int*)h)).AmountStr = new string(amount);
                        InvoiceRootGet((eh*)*((int*)h)).PaidStr = new string(paid);
                        InvoiceRootGet((eh*)*((int*)h)).MasterStr = new string(master);
                        InvoiceRootGet((eh*)*((int*)h)).DateStr = new string(date);
                        InvoiceRootGet((eh*)*((int*)h)).VoidStr = new string(voided);
                        InvoiceRootGet((eh*)*((int*)h)).PendingStr = new string(pending);
                    }
                    catch (System.Exception)
                    {
                        InvoiceRootGet((eh*)*((int*)h)).ObjectConstructed = false;
                    }
                }
                else
                {
                    // With a required field missing the managed object exists but is marked as not
                    // constructed; ind here is the same pointer just stored in h.
                    InvoiceRootGet((eh*)ind).ObjectConstructed = false;
                }
            }
            else
            {
                // If no wrapper was created, the flag is set on the local managed object, which is
                // not reachable from h afterwards.
                invoiceData.ObjectConstructed = false;
            }
        }
        return h;
    }
    internal static unsafe QBInvoiceData* InvoiceDataConstruct(QBInvoiceData* h, QBInvoiceDataWrapper* pQBInvoiceData)
    {
        *((int*)h) = (int)pQBInvoiceData;
        return h;
    }
    internal static unsafe void InvoiceDataDestroy(QBInvoiceData* h)
    {
        // The handle is freed before the wrapper memory is deleted; a zero slot skips both steps.
        QBInvoiceDataWrapper* t = (QBInvoiceDataWrapper*)*((int*)h);
        if (t != null)
        {
            InvoiceRootFree((eh*)t);
            Module1.delete(t);
        }
    }
    internal static unsafe void* InvoiceDataWrapperDeletingDestructor(QBInvoiceDataWrapper* h, uint p)
    {
        // p = 1 frees the handle and deletes the wrapper; with bit 0 clear only the handle is
        // released.
        InvoiceRootFree((eh*)h);
        if ((((uint)p) & 1U) != 0)
        {
            Module1.delete(h);
        }
        return h;
    }
    internal static unsafe void InvoiceDataWrapperDestroy(QBInvoiceDataWrapper* h)
    {
        InvoiceRootFree((eh*)h);
    }
    internal static unsafe char* InvoiceDataGetMaster(QBInvoiceData* h)
    {
        // The master value is write-only through this interface; the getter returns null whatever
        // was stored.
        return null;
    }
    internal static unsafe void InvoiceDataSetMaster(QBInvoiceData* h, char* value)
    {
        // Each setter follows h to its wrapper, resolves the managed invoice through the GCHandle
        // and replaces one string property with a copy of the given UTF-16 text.
        InvoiceRootGet((eh*)*((int*)h)).MasterStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetInvoiceId(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).InvoiceID = new string(value);
    }
    internal static unsafe void InvoiceDataSetCustomerName(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).CustomerName = new string(value);
    }
    internal static unsafe void InvoiceDataSetAmount(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).AmountStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetDueDate(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).DueDateStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetPaid(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).PaidStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetDate(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).DateStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetVoid(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).VoidStr = new string(value);
    }
    internal static unsafe void InvoiceDataSetPending(QBInvoiceData* h, char* value)
    {
        InvoiceRootGet((eh*)*((int*)h)).PendingStr = new string(value);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe eh* InvoiceRootInit(eh* h)
    {
        // Allocates an empty GCHandle for the invoice slot; InvoiceRootSet attaches the managed
        // invoice later.
        IntPtr t = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = (int)t.ToPointer();
        return h;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void InvoiceRootFree(eh* h)
    {
        // Frees the invoice handle and zeroes the slot so later reads see an empty handle word.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        g.Free();
        *((int*)h) = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe eh* InvoiceRootSet(eh* h, TransactionLeftPane.Model.QBInvoiceData t)
    {
        IntPtr p = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)p;
        g.Target = t;
        return h;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe TransactionLeftPane.Model.QBInvoiceData InvoiceRootGet(eh* h)
    {
        // Reads the managed invoice back from the handle; the cast throws if the target is some
        // other type.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        return (TransactionLeftPane.Model.QBInvoiceData)g.Target;
    }
    internal static unsafe CQBDataSyncInterop* DataSyncInteropCopy(CQBDataSyncInterop* h, CQBDataSyncInterop* p)
    {
        return h;
    }
    internal static unsafe CQBDataSyncInterop* DataSyncInteropInit(CQBDataSyncInterop* h)
    {
        return h;
    }
    internal static unsafe void DataSyncInteropDestroy(CQBDataSyncInterop* h)
    {
    }
    internal static unsafe void NotifyInstanceInfo(CQBDataSyncInterop* h, int QBMajorVersion, char* stratum, uint currentProcessID, char* qbCompanyfilePath, [MarshalAs(UnmanagedType.U1)] bool isBlockedModalDialog, [MarshalAs(UnmanagedType.U1)] bool isBlockedMultiInstance)
    {
        try
        {
            // The process id is cast to int and the major version to short before dispatch; any
            // failure while building or dispatching the message is ignored, so notification
            // trouble never reaches the native caller.
            Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient.Message msg = new QBInstanceInfoNotifyMessage((int) currentProcessID, (short) QBMajorVersion, new string(stratum), isBlockedModalDialog, isBlockedMultiInstance);
            msg.Dispatch();
        }
        catch (System.Exception)
        {
        }
    }
    internal static unsafe void NotifyInstanceClosing(CQBDataSyncInterop* h, uint currentProcessID)
    {
        try
        {
            // Same ignore-on-failure pattern for the closing notice: only the process id is sent.
            Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient.Message msg = new QBInstanceClosingNotifyMessage((int) currentProcessID);
            msg.Dispatch();
        }
        catch (System.Exception)
        {
        }
    }
    internal static unsafe void NotifyCompanyFileOpened(CQBDataSyncInterop* h, int QBMajorVersion, int curFlavorNum, int dbCompanyfileVersion, int dbCompanyfileReleaseNumber, char* stratum, char* QBInstallationFolder, char* qbFlavorString, char* qbCompanyfilePath, uint currentProcessID)
    {
        try
        {
            // The file path, install folder, stratum and flavor string are copied from UTF-16
            // pointers, and the four numeric values are cast to short in the order the message
            // constructor takes them.
            Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient.Message msg = new CompanyFileOpenMessage((int) currentProcessID, new string(qbCompanyfilePath), new string(QBInstallationFolder), new string(stratum), 
                                               new string(qbFlavorString), (short) dbCompanyfileVersion, (short) curFlavorNum, (short) QBMajorVersion, 
                                               (short) dbCompanyfileReleaseNumber);
            msg.Dispatch();
        }
        catch (System.Exception)
        {
        }
    }
    internal static unsafe void NotifyCompanyFileClosed(CQBDataSyncInterop* h, uint qbProcessID, char* qbCompanyFilePath)
    {
        try
        {
            // Closing and upgrading send the same two values, process id and file path, each
            // wrapped in its own message type.
            Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient.Message msg = new CompanyFileClosedMessage((int) qbProcessID, new string(qbCompanyFilePath));
            msg.Dispatch();
        }
        catch (System.Exception)
        {
        }
    }
    internal static unsafe void NotifyCompanyFileUpgraded(CQBDataSyncInterop* h, uint qbProcessID, char* qbCompanyFilePath)
    {
        try
        {
            Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient.Message msg = new CompanyFileUpgradedMessage((int) qbProcessID, new string(qbCompanyFilePath));
            msg.Dispatch();
        }
        catch (System.Exception)
        {
        }
    }
    internal static unsafe QBDiagnosticsDashboardViewModel* DiagnosticsDashboardViewModelCopy(QBDiagnosticsDashboardViewModel* h, QBDiagnosticsDashboardViewModel* p)
    {
        return h;
    }
    internal static unsafe QBMaintenanceAlertsConfiguration* MaintenanceAlertsConfigurationCopy(QBMaintenanceAlertsConfiguration* h, QBMaintenanceAlertsConfiguration* p)
    {
        return h;
    }
    internal static unsafe QBDiagnosticsDashboardViewModel* DiagnosticsDashboardViewModelInit(QBDiagnosticsDashboardViewModel* h)
    {
        return h;
    }
    internal static unsafe void DiagnosticsDashboardViewModelDestroy(QBDiagnosticsDashboardViewModel* h)
    {

    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static bool DashboardHasSyncError()
    {
        // An error is reported when the dashboard model's sync error text is non-empty; null or
        // empty text means no error.
        return System.String.IsNullOrEmpty(QBProActiveView.DashBoard.Model.DashboardModel.GetDashboardModel().GetSyncError()) == false;
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static bool DashboardHasOnlineBackupError()
    {
        return System.String.IsNullOrEmpty(QBProActiveView.DashBoard.Model.DashboardModel.GetDashboardModel().GetOnlineBackupError()) == false;
    }
    internal static unsafe void DashboardSetConflictResolutionToolInfo(char* conflictMessage, char* conflictToolUrl, char* conflictToolText, int linkAction, int showTabIcon)
    {
        // All three text arguments are copied into managed strings, and the two ints are passed on
        // unchanged.
        QBProActiveView.DashBoard.Model.DashboardModel.GetDashboardModel().SetConflictResolutionToolInfo(new String(conflictMessage), new String(conflictToolUrl), new String(conflictToolText), linkAction, showTabIcon);
    }
    internal static void DashboardRefreshAlerts()
    {
        // The visible alert list is fetched once and used both for the one-time dashboard build
        // and for the refresh below.
        System.Collections.Generic.List<string> visibleAlerts = GetVisibleAlerts();
        // us is true only until the first refresh has built the dashboard; the generator, view
        // model registration and user control are created once, and later calls only refresh the
        // list.
        if (us == true)
        {
            var alertsGenerator = new QBProActiveView.AlertsEngine.AlertsGenerator(QBProActiveView.AlertsEngine.AlertsControl.DashboardControl, visibleAlerts);
            var dashboardViewModel = alertsGenerator.GetDashboardViewModel();
            QBDiagnosticsDashboardViewModelEvents.getInstance().SetDashboardViewModelEvent(dashboardViewModel);
            // The control is constructed for its side effects on the view model; the reference is
            // not kept here.
            new QBProActiveView.Dashboard.View.DashboardUserControl(dashboardViewModel);
            us = false;
        }
        var dashboardModel = QBProActiveView.DashBoard.Model.DashboardModel.GetDashboardModel();
        dashboardModel.RefreshAlertsListAfterQbProactiveProcess(visibleAlerts);
    }
    internal static unsafe void DiagnosticsEventWrapperDestroy(QBDiagnosticsDashboardViewModelEventWrapper* h)
    {
        // Same order as the other event wrappers: free the diagnostics handle, then delete the
        // block, and skip both for a zero pointer.
        QBDiagnosticsDashboardViewModelEventsWrapper* t = (QBDiagnosticsDashboardViewModelEventsWrapper*)*((int*)h);
        if (t != null)
        {
            DiagnosticsEventsRootFree((ds*)t);
            Module1.delete(t);
        }
    }
    internal static unsafe void* DiagnosticsEventsWrapperDeletingDestructor(QBDiagnosticsDashboardViewModelEventsWrapper* h, uint p)
    {
        // p = 1 frees the handle and deletes the wrapper; with bit 0 clear only the handle is
        // freed.
        DiagnosticsEventsRootFree((ds*)h);
        if ((((uint)p) & 1U) != 0)
        {
            Module1.delete(h);
        }
        return h;
    }
    internal static unsafe void DiagnosticsEventsWrapperDestroy(QBDiagnosticsDashboardViewModelEventsWrapper* h)
    {
        DiagnosticsEventsRootFree((ds*)h);
    }
    internal static unsafe void UnRegisterForDismissMaintenanceAlertsCommand()
    {
        // Clearing the command reference is the only clean-up done when the diagnostics window
        // handles message 2.
        g_DismissMaintenanceAlertsCommand = null;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ds* DiagnosticsEventsRootInit(ds* h)
    {
        // Allocates an empty GCHandle for the diagnostics events slot; DiagnosticsEventsRootSet
        // attaches the target later.
        IntPtr t = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = (int)t.ToPointer();
        return h;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DiagnosticsEventsRootFree(ds* h)
    {
        // Frees the diagnostics handle and zeroes the slot.
        IntPtr t = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)t;
        g.Free();
        *((int*)h) = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ds* DiagnosticsEventsRootSet(ds* h, QBDiagnosticsDashboardViewModelEvents t)
    {
        IntPtr p = new IntPtr((void*)*((int*)h));
        GCHandle g = (GCHandle)p;
        g.Target = t;
        return h;
    }
    internal static unsafe HWND__* DiagnosticsWindowGetHandle(QBDiagnosticsDashboardWindow* h)
    {
      return (*((HWND__**)h));
    }
    internal static unsafe QBDiagnosticsDashboardWindow* DiagnosticsWindowInit(QBDiagnosticsDashboardWindow* h)
    {
        return h;
    }
    internal static void SetDiagnosticsRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
    {
        // ut is the flag read back by IsDiagnosticsRunning; only this setter changes it in the
        // code here.
        ut = isRunning;
    }
    [return : MarshalAs(UnmanagedType.U1)]
    internal static bool IsDiagnosticsRunning()
    {
        return ut;
    }
    internal static IntPtr DiagnosticsWindowHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        // Only message 2 is acted on; the hook returns zero without setting handled, so the window
        // still handles every message itself.
        if (msg == 2)
        {
            UnRegisterForDismissMaintenanceAlertsCommand();
        }
        return IntPtr.Zero;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.@string* AnsiStringConstruct(std.@string* h, std.@string* _Right)
    {
        *((int*)((byte*)h + 20)) = 15;
        *((int*)((byte*)h + 16)) = 0;
        *((sbyte*)h) = 0;
        // The target is reset to an empty inline string before blg is called with offset 0 and
        // count uint.MaxValue from the source string.
        blg(h, _Right, 0, 4294967295);
        return h;
    }
    internal static unsafe uint WideLength(char* _First)
    {
        // Counts UTF-16 code units up to the terminating zero: "ok" gives 2 and an empty string
        // gives 0.
        char* t = _First;
        if (*_First != 0)
        {
            do
            {
                ++t;
            }
            while (*t != 0);
        }
        return ((uint)((int)(t - (char*)_First)));
    }
    internal static unsafe void IteratorBaseAdopt(std._Iterator_base0* h, void* p)
    {
    }
    internal static unsafe QBMailEditor* MailEditorCopy(QBMailEditor* h, QBMailEditor* p)
    {
        return h;
    }

    internal static unsafe void MarshalString(string s, std.@string* os)
	{
		// The managed text is converted to ANSI in unmanaged memory, measured up to its terminator
		// and handed to blg, then the buffer is freed, so the native string must not keep the
		// pointer.
		IntPtr p = Marshal.StringToHGlobalAnsi(s);
		sbyte* t = (sbyte*)p.ToPointer();
		sbyte* e = t;
		if (*t != 0)
		{
			do
			{
				++e;
			}
			while (*e != 0);
		}
		int newSize = (int)(e - t);
		Module1.blg(os, t, (uint) newSize);
		IntPtr u = new IntPtr(t);
		Marshal.FreeHGlobal(u);
	}
	internal static unsafe void MarshalString(string s, std.wstring* os)
	{
		// The wide overload works the same way with UTF-16 text, measured in characters and passed
		// to ahi before the unmanaged buffer is freed.
		IntPtr p = Marshal.StringToHGlobalUni(s);
		char* t = (char*) p.ToPointer();
		char* e = t;
		if (*t != 0)
		{
			do
			{
				++e;
			}
			while (*e != 0);
		}
		uint newSize = (uint) (e - t);
		Module1.ahi(os, t, newSize);
		IntPtr u = new IntPtr(t);
		Marshal.FreeHGlobal(u);
	}

}
