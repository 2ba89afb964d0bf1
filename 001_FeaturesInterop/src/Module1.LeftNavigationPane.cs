/*
 * Native code calls these static methods of the partial Module1 class with raw pointers to small
 * fixed-layout blocks. Most entry points ignore the pointer, turn NUL-terminated char* arguments
 * into strings and forward to a managed singleton or factory object, usually after checking it for
 * null. The rest manage blocks whose first 32-bit word holds a GCHandle value or a pointer to
 * another such block. An Init*Root call allocates an empty handle, Set*Root points it at a managed
 * object, Get* resolves it, and Free*Root releases it and writes 0, in that order. Outer structs
 * are built from 4-byte blocks obtained with @new and released with delete.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using System.Runtime.InteropServices;
using ManagedCommon.Utils;
using LeftNavigationPane.Utils;
using LeftNavigationPane.MyApplications.Model;
using LeftNavigationPane.MyApplications.ViewModel;


internal partial class Module1 {
    /// <summary>
    /// Returns the managed LeftNavigationPane.Balances.Model.AccountDetails held by the GCHandle stored at the given pointer.
    /// </summary>
    /// <param name="h">Pointer to the stored GCHandle</param>
    /// <returns>The managed LeftNavigationPane.Balances.Model.AccountDetails.</returns>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe LeftNavigationPane.Balances.Model.AccountDetails   GetAccountDetails(AccountDetailsRoot* h)
    {
        // The handle is stored as a 32-bit int in the first word of the root. A root that was
        // freed holds 0, and casting 0 to GCHandle throws InvalidOperationException.
        System.IntPtr ih = new System.IntPtr(*(int*)h);
        // Casting the stored IntPtr back gives the same handle the root was given when it was set
        // up; no new handle is allocated and nothing here frees it.
        System.Runtime.InteropServices.GCHandle handle =
                (System.Runtime.InteropServices.GCHandle)ih;
        // Target is whatever object was last assigned to the handle, so a handle allocated with
        // null and never set returns null, and a target of another type makes this cast throw
        // InvalidCastException.
        return (LeftNavigationPane.Balances.Model.AccountDetails)(handle.Target);
    }
}

internal partial class Module1 {
    /// <summary>
    /// Returns h unchanged and never reads p, so the copy copies nothing; none of the
    /// LeftNavPaneViewModel entry points below reads h either, since their state lives in the
    /// managed objects the factories return.
    /// </summary>
    internal static unsafe LeftNavPaneViewModel* CopyLeftNavPaneViewModel(LeftNavPaneViewModel* h, LeftNavPaneViewModel* p) {
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Writes nothing into h; there is no data in the struct for later calls to read.
    /// </summary>
    internal static unsafe LeftNavPaneViewModel* InitLeftNavPaneViewModel(LeftNavPaneViewModel* h) {
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Nothing is released here because InitLeftNavPaneViewModel allocates nothing.
    /// </summary>
    internal static unsafe void DestroyLeftNavPaneViewModel(LeftNavPaneViewModel* h) {
    }
}

internal partial class Module1 {
    /// <summary>
    /// Clears the icon bar list held by whatever object GetQBIconBarOperations returns; h is not
    /// read.
    /// </summary>
    internal static unsafe void RemoveAllShortcuts(LeftNavPaneViewModel* h) {
        LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().RemoveAll();
    }
}

internal partial class Module1 {
    internal static unsafe void AddShortcut(LeftNavPaneViewModel* h, QBShortCutsWrapper* ptrQbEntity) {

        // ptrQbEntity is reinterpreted as a QBShortcutRoot, so its first word must hold a GCHandle
        // value; GetQBShortcut turns that handle into the managed shortcut that is added.
        LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().Add(GetQBShortcut((QBShortcutRoot*)ptrQbEntity));
    }
}

internal partial class Module1 {
    internal static unsafe void ConfirmShortcutChanges(LeftNavPaneViewModel* h) {
        // Tells the icon bar operations that the pending changes are accepted;
        // CancelShortcutChanges makes the opposite call.
        LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().ChangeConfirmed();
    }
}

internal partial class Module1 {
    internal static unsafe void CancelShortcutChanges(LeftNavPaneViewModel* h) {
        LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().ChangeCancelled();
    }
}

internal partial class Module1 {
    /// <summary>
    /// U1 marshals the bool as one byte, 0 or 1, in place of the default 4-byte form.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    
    internal static unsafe bool SetAlertsDateToday(LeftNavPaneViewModel* h, char* todayDate) {
        // Stays false when there is no alerts operations object, so the caller gets the same false
        // for that case as for a failed SetDateToday.
        bool bResult = false;

        // The factory is called once for the check and again for the call, so this relies on it
        // returning the same object both times.
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            // new string(char*) copies up to the first NUL; a null pointer yields an empty string.
            bResult = LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().SetDateToday(new string(todayDate));
        }
        
        return bResult;
    }
}

internal partial class Module1 {
    [return: MarshalAs(UnmanagedType.U1)]
    
    internal static unsafe bool AddAlertTransaction(LeftNavPaneViewModel* h, LNPQBTransaction* pLNPQBTransaction) {
        bool bResult = false;

        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            // There are two levels of indirection. The first word of the LNPQBTransaction struct
            // holds a pointer to its wrapper, and that wrapper's first word in turn holds the
            // GCHandle. Because both are read as int, pointers here must fit in 32 bits.
            LNPQBTransactionWrapper* ih = (LNPQBTransactionWrapper*)*(int*)pLNPQBTransaction;
            // Add's own result becomes the return value.
            bResult = LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().Add(GetQBTransaction((QBTransactionRoot*)ih));
        }
        
        return bResult;
    }
}

internal partial class Module1 {
    [return: MarshalAs(UnmanagedType.U1)]
    
    internal static unsafe bool UpdateAlertTransaction(LeftNavPaneViewModel* h, LNPQBTransaction* pLNPQBTransaction) {
        bool bResult = false;

        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            // The same two-step unwrap as in AddAlertTransaction.
            LNPQBTransactionWrapper* ih = (LNPQBTransactionWrapper*)*(int*)pLNPQBTransaction;
            bResult = LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().Update(GetQBTransaction((QBTransactionRoot*)ih));
        }
        
        return bResult;
    }
}

internal partial class Module1 {
    [return: MarshalAs(UnmanagedType.U1)]
    
    internal static unsafe bool DeleteAlertTransaction(LeftNavPaneViewModel* h, LNPQBTransaction* pLNPQBTransaction) {
        bool bResult = false;

        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            // The same two-step unwrap as in AddAlertTransaction.
            LNPQBTransactionWrapper* ih = (LNPQBTransactionWrapper*)*(int*)pLNPQBTransaction;
            bResult = LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().Delete(GetQBTransaction((QBTransactionRoot*)ih));
        }
        
        return bResult;
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Does nothing when the alerts operations object is null.
    /// </summary>
    internal static unsafe void RemoveAllAlerts(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().RemoveAll();
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// window is an integer id passed through as is, and it is stored alongside the label.
    /// </summary>
    internal static unsafe void AddOpenWindow(LeftNavPaneViewModel* h, int window, char* ItemLabel) {
        if (LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance != null)
        {
            LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance.AddItemToOWList(window, new string(ItemLabel));
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Removal matches on the label text, while rename and focus use the integer window id.
    /// </summary>
    internal static unsafe void RemoveOpenWindow(LeftNavPaneViewModel* h, char* ItemLabel) {
        if (LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance != null)
        {
            LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance.RemoveItemFromOWList(new string(ItemLabel));
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void RenameOpenWindow(LeftNavPaneViewModel* h, int window, char* ItemLabel) {
        if (LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance != null)
        {
            LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance.RenameItemInOWList(window, new string(ItemLabel));
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Focuses the entry for this id; there is no effect when the open-windows singleton does not
    /// exist yet.
    /// </summary>
    internal static unsafe void FocusOpenWindow(LeftNavPaneViewModel* h, int window) {
        if (LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance != null)
        {
            LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance.FocusItemInOWList(window);
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// The guard tests for the view model, but the call goes to the builder's static Initialize, so
    /// initialization only runs after a view model exists.
    /// </summary>
    internal static unsafe void InitializeLeftNavPane(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel() != null)
        {
            LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.Initialize();
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// The same guard as InitializeLeftNavPane, so Cleanup is skipped when no view model was ever
    /// built.
    /// </summary>
    internal static unsafe void CleanupLeftNavPane(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel() != null)
        {
            LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.Cleanup();
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void RefreshLoginState(LeftNavPaneViewModel* h) {
        // Both the context and its State must be non-null, or the refresh is skipped.
        if (LoginStateFactory.GetCurrentContext() != null && LoginStateFactory.GetCurrentContext().State != null)
        {
            var state = LoginStateFactory.GetCurrentContext().State;
            // The static flag is set before Refresh so the refresh sees it, and it is not reset
            // here.
            LoginState.isRefreshMandatory = true;
            LoginStateFactory.GetCurrentContext().State.Refresh();
        }
    }
}

internal partial class Module1 {

    /// <summary>
    /// Returns -1 when there is no context or no state; otherwise it returns the state manager's
    /// current state as an int.
    /// </summary>
    internal static unsafe int GetLoginState(LeftNavPaneViewModel* h) {
        int nCurrentState = -1;

        if (LoginStateFactory.GetCurrentContext() != null && LoginStateFactory.GetCurrentContext().State != null)
        {
            // The guard checks GetCurrentContext, but the value is read from GetStateManager.
            nCurrentState = (int)LoginStateFactory.GetStateManager().GetCurrentState();
        }

        return nCurrentState;
    }
}

internal partial class Module1 {
    /// <summary>
    /// IsExpanded arrives as a one-byte bool and is copied onto the view model's IsWindowExpanded.
    /// </summary>
    internal static unsafe void SetLeftNavPaneExpanded(LeftNavPaneViewModel* h, [MarshalAs(UnmanagedType.U1)] bool IsExpanded) {
        if (LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel() != null)
        {
            LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel().IsWindowExpanded = IsExpanded;
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void AddAccountBalance(LeftNavPaneViewModel* h, LeftNavAccDetailWrapper* pAccDetails) {
        // A null pointer is skipped; any other pointer is read as an AccountDetailsRoot and must
        // hold a live handle.
        if (pAccDetails != null)
        {
            LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().Add(GetAccountDetails((AccountDetailsRoot*)pAccDetails));
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void DeleteAccountBalance(LeftNavPaneViewModel* h, LeftNavAccDetailWrapper* pAccDetails) {
        if (pAccDetails != null)
        {
            // The same unwrap as AddAccountBalance, followed by Delete.
            LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().Delete(GetAccountDetails((AccountDetailsRoot*)pAccDetails));
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void UpdateAccountBalance(LeftNavPaneViewModel* h, LeftNavAccDetailWrapper* pAccDetails) {
        if (pAccDetails != null)
        {
            // The same unwrap as AddAccountBalance, followed by Update.
            LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().Update(GetAccountDetails((AccountDetailsRoot*)pAccDetails));
        }
    }
}

internal partial class Module1 {
    internal static unsafe void ClearAccountBalances(LeftNavPaneViewModel* h) {
        // The factory result is used directly, without the null check found in the alerts entry
        // points.
        LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().ClearAll();
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// iSortType is passed through as is, with no range check here.
    /// </summary>
    internal static unsafe void SetAccountListSortType(LeftNavPaneViewModel* h, int iSortType) {
        if (LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetBalancesPaneViewModel() != null)
        {
            LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetBalancesPaneViewModel().SetAccountListSortType(iSortType);
        }
    }
}

internal partial class Module1 {
    [return: MarshalAs(UnmanagedType.U1)]

    internal static unsafe bool IsAccountInBalancesView(LeftNavPaneViewModel* h, LeftNavAccDetailWrapper* pAccDetails) {
        // The wrapper pointer goes straight to GetAccountDetails, and the presence test's bool is
        // returned as one byte.
        return LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().IsAccountPresentInBalancesView(GetAccountDetails((AccountDetailsRoot*)pAccDetails));
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Builds a ReportItem from the native arguments and adds it to the favorites list.
    /// </summary>
    internal static unsafe void AddFavoriteReport(LeftNavPaneViewModel* h, char* reportId, int reportType, char* reportTitle) {
        LeftNavigationPane.Reports.Model.ReportItem reportItem = new LeftNavigationPane.Reports.Model.ReportItem();
        reportItem.ReportId = new string(reportId);
        // reportType selects at most one flag. With 0 only IsMemorized is set, with 1 only
        // IsStandard, with 2 only IsIndustry, and any other value, for example 5, leaves all three
        // at their defaults.
        if (reportType == 0)
        {
            reportItem.IsMemorized = true;
        }
        else if (reportType == 1)
        {
            reportItem.IsStandard = true;
        }
        else if (reportType == 2)
        {
            reportItem.IsIndustry = true;
        }
        
        reportItem.Title = new string(reportTitle);

        // The item is fully populated before Add, so the operations object never sees a partly
        // built report.
        LeftNavigationPane.Reports.Model.ReportsPanefactory.GetQBFavoriteReportsOperations().Add(reportItem);
    }
}

internal partial class Module1 {
    internal static unsafe void RemoveAllFavoriteReports(LeftNavPaneViewModel* h) {
        // Empties the favorites list; this call is made without a null check.
        LeftNavigationPane.Reports.Model.ReportsPanefactory.GetQBFavoriteReportsOperations().RemoveAll();
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// iconId selects the icon, and imagePath is passed as text without checking that the file
    /// exists.
    /// </summary>
    internal static unsafe void UpdateShortcutIconImage(LeftNavPaneViewModel* h, int iconId, char* imagePath) {
        if (LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations() != null)
        {
            LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().UpdateIconImage(iconId, new string(imagePath));
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Switches the left pane to the open-windows view, but only when the view model exists.
    /// </summary>
    internal static unsafe void SelectOpenWindowsPane(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel() != null)
        {
            LeftNavigationPane.LeftPaneCommon.ViewModel.LeftNavPaneBuilder.GetLeftNavViewModel().DoSelectOpenWindowsPane();
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// The three strings are converted, while linkAction and showTabIcon are forwarded as raw ints.
    /// </summary>
    internal static unsafe void SetConflictResolutionToolInfo(LeftNavPaneViewModel* h, char* conflictMessage, char* conflictToolUrl, char* conflictToolText, int linkAction, int showTabIcon) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().SetConflictResolutionToolInfo(new string(conflictMessage), new string(conflictToolUrl), new string(conflictToolText), linkAction, showTabIcon);
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// xmlReminderPref is handed over as one unparsed string.
    /// </summary>
    internal static unsafe void FetchTxListReminderCount(LeftNavPaneViewModel* h, char* xmlReminderPref) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().FetchTxListReminderCount(new string(xmlReminderPref));
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Forwards the notice to the alerts operations, and is skipped when they are null.
    /// </summary>
    internal static unsafe void DataAboutToCloseSystem(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().DataAboutToCloseSystem();
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// The two one-byte bools are forwarded in the same order they arrive.
    /// </summary>
    internal static unsafe void SetMaintenanceAlertErrorBadge(LeftNavPaneViewModel* h, [MarshalAs(UnmanagedType.U1)] bool isMaintenanceAlertAvailable, [MarshalAs(UnmanagedType.U1)] bool isUrgentAlertAvailable) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().SetMaintenanceAlertErrorBadge(isMaintenanceAlertAvailable, isUrgentAlertAvailable);
        }
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Starts the tool through the alerts operations' LaunchConflictResolutionToolFromOutside.
    /// </summary>
    internal static unsafe void LaunchConflictResolutionTool(LeftNavPaneViewModel* h) {
        if (LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations() != null)
        {
            LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().LaunchConflictResolutionToolFromOutside();
        }
    }
}

internal partial class Module1 {
    
    internal static unsafe void InvokeIPPAppCommand(LeftNavPaneViewModel* h, char* UrlParams) {
        // There is no null or empty check here; a null UrlParams reaches the handler as an empty
        // string.
        IPPCommandHelper.InvokeIPPAppCommandHandler(new string(UrlParams));
    }
}

internal partial class Module1 {
    /// <summary>
    /// Returns the managed LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction held by the GCHandle stored at the given pointer.
    /// </summary>
    /// <param name="h">Pointer to the stored GCHandle</param>
    /// <returns>The managed LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction.</returns>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction   GetQBTransaction(QBTransactionRoot* h)
    {
        // The same unwrap as GetAccountDetails: the first word of the root is the handle value.
        System.IntPtr ih = new System.IntPtr(*(int*)h);
        System.Runtime.InteropServices.GCHandle handle =
                (System.Runtime.InteropServices.GCHandle)ih;
        // Returns null when the handle was never given a target.
        return (LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction)(handle.Target);
    }
}

internal partial class Module1 {
    /// <summary>
    /// The first field of LeftNavPaneWindow is the window handle. It is read here at full pointer
    /// size, unlike the int-sized slots elsewhere.
    /// </summary>
    internal static unsafe HWND__* GetLeftNavPaneWindowHandle(LeftNavPaneWindow* h) {
        return *(HWND__**)h;
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Writes nothing; GetLeftNavPaneWindowHandle reads whatever the native side stored in the
    /// first field.
    /// </summary>
    internal static unsafe LeftNavPaneWindow* InitLeftNavPaneWindow(LeftNavPaneWindow* h) {
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Loads a test assembly by reflection and runs its entry method with the two native strings.
    /// </summary>
    internal unsafe static void RunTestCases(sbyte* dllName, sbyte* mode)
    {
        try
        {
            // LoadFrom is given a relative name, so the file is looked up relative to the current
            // directory.
            Assembly assembly = Assembly.LoadFrom("TestCaseExecutor.dll");
            Type[] types = assembly.GetTypes();
            // Only the first type returned by GetTypes is used. It needs a public parameterless
            // constructor and a public method of this name that takes (string, string, int).
            MethodInfo method = types[0].GetMethod("RunTestCasesInQBContext");
            object instance = Activator.CreateInstance(types[0]);
            // Both arguments are read as NUL-terminated 8-bit strings.
            string modeString = new String(mode);
            string dllNameStr = new String(dllName);
            // The order must match the target method: dll name, then mode, then a boxed 0.
            object[] param ={dllNameStr, modeString, 0};
            // Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
            // The empty catch drops them along with load and lookup failures, so the native caller
            // gets no result either way.
            method.Invoke(instance, param);
        }
        catch (Exception)
        {

        }
    }
}

internal partial class Module1 {

    internal static void SetTestRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
    {
        // Sets the static flag that IsTestRunning returns.
        isTestRunning = isRunning;
    }
    
    /// <summary>
    /// Returns the flag as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTestRunning()
    {
        return isTestRunning;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Has the shape of a window-message hook. It returns zero and never sets handled, so every
    /// message goes on to normal processing.
    /// </summary>
    internal static IntPtr WindowHook(
        IntPtr hwnd,
        int msg,
        IntPtr wParam,
        IntPtr lParam,
        ref bool handled)
    {
        return IntPtr.Zero;
    }

}

internal partial class Module1 {
    /// <summary>
    /// The struct holds no data, since the helper's only method forwards to static code.
    /// </summary>
    internal static unsafe ManagedCommonHelper* InitManagedCommonHelper(ManagedCommonHelper* h) {
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Returns h without reading p.
    /// </summary>
    internal static unsafe ManagedCommonHelper* CopyManagedCommonHelper(ManagedCommonHelper* h, ManagedCommonHelper* p) {
        return h;
    }
}

internal partial class Module1 {
    
    /// <summary>
    /// Returns Helper's result, or -1 when it throws, so -1 marks an exception rather than a value
    /// the helper returned.
    /// </summary>
    internal static unsafe int ExtractZipFile(ManagedCommonHelper* h, char* archiveFilenameIn, char* outFolder, int cleanOldFolder) {
        int iResult = 0;

        try
        {
            // cleanOldFolder is passed through as an int.
            iResult = Helper.ExtractZipFile(new string(archiveFilenameIn), new string(outFolder), cleanOldFolder);
        }
        catch (Exception ex)
        {
            // The exception text is logged with this fixed prefix before the -1 is returned.
            ManagedCommon.Utils.Tracing.TraceMessage.Error("FeaturesInterop ManagedCommonHelper.cpp: Exception occured in ExtractZipFile function. " + ex);
            iResult = -1;
        }

        return iResult;
    }
}

// DocCenterUI.ViewModel.DocCenterCommonState unmanaged wrapper class

internal partial class Module1 {
    internal static unsafe DocRecommendation* GetDocRecommendation(DocCenterCommonState* h) {
        // The recommendation slot sits 4 bytes in, right after the 4-byte common-state wrapper
        // pointer at offset 0.
        return (DocRecommendation*)*(int*)((byte*)h + 4);
    }
}

internal partial class Module1 {
    /// <summary>
    /// Builds an 8-byte struct at h. Offset 0 holds a wrapper whose handle targets
    /// DocCenterCommonState.Instance. Offset 4 holds a DocRecommendation block whose first word
    /// points to a second wrapper, whose handle targets Instance.DocRecommendations. After init,
    /// GetDocRecommendation(h) reads h+4 to get t, and t's first word gives o.
    /// </summary>
    internal static unsafe DocCenterCommonState* InitDocCenterCommonState(DocCenterCommonState* h) {
        // Each wrapper is a 4-byte block that holds only the handle value.
        DocCenterCommonStateWrapper* p = (DocCenterCommonStateWrapper*)@new(4u);
        bool stateConstructed = false;
        try
        {
            // Root setup runs only when the allocation succeeded.
            if (p != null)
            {
                InitDocCenterCommonStateRoot((DocCenterCommonStateRoot*)p);
            }
            stateConstructed = true;
        }
        finally
        {
            // When InitDocCenterCommonStateRoot throws, the flag is still false, so the block is
            // deleted before the exception propagates.
            if (!stateConstructed)
            {
                delete(p);
            }
        }
        // The handle is pointed at the singleton, and then p's address is stored at offset 0 of h.
        SetDocCenterCommonStateRoot((DocCenterCommonStateRoot*)p, DocCenterUI.ViewModel.DocCenterCommonState.Instance);
        
        *(int*)h = (int)p;

        // The second wrapper goes through the same allocate, init and delete-on-throw steps as the
        // first.
        DocRecommendationWrapper* o = (DocRecommendationWrapper*)@new(4u);
        bool recommendationConstructed = false;
        try
        {
            if (o != null)
            {
                InitDocRecommendationRoot((DocRecommendationRoot*)o);
            }
            recommendationConstructed = true;
        }
        finally
        {
            if (!recommendationConstructed)
            {
                delete(o);
            }
        }
        // The handle targets the singleton's DocRecommendations property value as it stands at
        // this moment.
        SetDocRecommendationRoot((DocRecommendationRoot*)o, DocCenterUI.ViewModel.DocCenterCommonState.Instance.DocRecommendations);

        // t is the DocRecommendation block itself; its first word is set to o and its address is
        // stored at offset 4.
        DocRecommendation* t = (DocRecommendation*)@new(4u);
        if (t != null)
        {
            *(int*)t = (int)o;
        }
        
        *(int*)((byte*)h + 4) = (int)t;
        // Returns h so the call can be chained like a constructor.
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Initializes a wrapper that the caller already allocated, by giving it an empty handle.
    /// </summary>
    internal static unsafe DocCenterCommonStateWrapper* InitDocCenterCommonStateWrapper(DocCenterCommonStateWrapper* h) {
        InitDocCenterCommonStateRoot((DocCenterCommonStateRoot*)h);
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// The same in-place initialization as InitDocCenterCommonStateWrapper, for the recommendation
    /// wrapper.
    /// </summary>
    internal static unsafe DocRecommendationWrapper* InitDocRecommendationWrapper(DocRecommendationWrapper* h) {
        InitDocRecommendationRoot((DocRecommendationRoot*)h);
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Undoes InitDocCenterCommonState by reading back the two slots it wrote. The null checks let
    /// it run on a struct where either slot is 0.
    /// </summary>
    internal static unsafe void DestroyDocCenterCommonState(DocCenterCommonState* h) {
        DocCenterCommonStateWrapper* t = (DocCenterCommonStateWrapper*)*(int*)h;
        if (t != null)
        {
        // The handle is freed before its block is deleted, because the handle value lives inside
        // that block.
        FreeDocCenterCommonStateRoot((DocCenterCommonStateRoot*)t);
        delete(t);
        }
        // The second slot is at offset 4; DestroyDocRecommendation tears down its contents before
        // the block is deleted.
        DocRecommendation* p = (DocRecommendation*)*(int*)((byte*)h + 4);
        if (p != null)
        {
        DestroyDocRecommendation(p);
        delete(p);
        }
    }
}

internal partial class Module1 {
    /// <summary>
    /// Bit 0 of p decides whether the memory goes too. With p = 0 only the handle is freed, and
    /// with p = 1 the handle is freed and the block deleted. h is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteDocCenterCommonStateWrapper(DocCenterCommonStateWrapper* h, uint p) {
        FreeDocCenterCommonStateRoot((DocCenterCommonStateRoot*)h);
        if ((p & 1) != 0) {
        delete(h);
        }
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// The same flag rule as DeleteDocCenterCommonStateWrapper, applied after
    /// DestroyDocRecommendation.
    /// </summary>
    internal static unsafe void* DeleteDocRecommendation(DocRecommendation* h, uint p) {
        DestroyDocRecommendation(h);
        if ((p & 1) != 0) {
        delete(h);
        }
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Frees only the handle and leaves the block for its owner to release.
    /// </summary>
    internal static unsafe void DestroyDocCenterCommonStateWrapper(DocCenterCommonStateWrapper* h) {
        FreeDocCenterCommonStateRoot((DocCenterCommonStateRoot*)h);
    }
}

internal partial class Module1 {
    /// <summary>
    /// h is ignored. This and the setters below write straight to DocCenterCommonState.Instance, so
    /// none of them depends on the native struct.
    /// </summary>
    internal static unsafe void SetRecommendationEnabled(DocCenterCommonState* h, [MarshalAs(UnmanagedType.U1)] bool aValue) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.IsRecommendationEnabled = aValue;
    }
}

internal partial class Module1 {
    /// <summary>
    /// The value is stored as text.
    /// </summary>
    internal static unsafe void SetShowWindow(DocCenterCommonState* h, char* aValue) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.ShowWindow = new string(aValue);
    }
}

internal partial class Module1 {
    /// <summary>
    /// IsSignInVisible receives a string, not a bool.
    /// </summary>
    internal static unsafe void SetSignInVisible(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.IsSignInVisible = new string(text);
    }
}

internal partial class Module1 {
    internal static unsafe void SetMigrationStatusBarText(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.MigrationStatusBarText = new string(text);
    }
}

internal partial class Module1 {
    internal static unsafe void SetMigrationCurrentFile(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.MigrationCurrentFile = new string(text);
    }
}

internal partial class Module1 {
    /// <summary>
    /// Counts and percentages arrive as text and are stored unparsed.
    /// </summary>
    internal static unsafe void SetMigrationProgressTotalFileCount(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.MigrationProgressTotalFileCount = new string(text);
    }
}

internal partial class Module1 {
    internal static unsafe void SetMigrationFilesFailedCount(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.MigrationFilesFailedCount = new string(text);
    }
}

internal partial class Module1 {
    internal static unsafe void SetMigrationProgressPercentageBytes(DocCenterCommonState* h, char* text) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.MigrationProgressPercentageBytes = new string(text);
    }
}

internal partial class Module1 {
    internal static unsafe void SetDocManActive(DocCenterCommonState* h, [MarshalAs(UnmanagedType.U1)] bool aValue) {
        // A one-byte bool copied onto the singleton.
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.IsDocManActive = aValue;
    }
}

internal partial class Module1 {
    internal static unsafe void SetShowOnlineAddAndScan(DocCenterCommonState* h, [MarshalAs(UnmanagedType.U1)] bool aValue) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.ShowOnlineAddAndScan = aValue;
    }
}

internal partial class Module1 {
    internal static unsafe void CleanUpDocCenterCommonState(DocCenterCommonState* h) {
        // Cleans up only the managed singleton; the native blocks are released by
        // DestroyDocCenterCommonState.
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.CleanUp();
    }
}

internal partial class Module1 {
    internal static unsafe void SetFilesMissingEnabled(DocCenterCommonState* h, [MarshalAs(UnmanagedType.U1)] bool aValue) {
        DocCenterUI.ViewModel.DocCenterCommonState.Instance.IsFilesMissingEnabled = aValue;
    }
}

// DocCenterUI.ViewModel.DocRecommendation unmanaged wrapper class

internal partial class Module1 {
    /// <summary>
    /// Gives a root its handle before any Set call can use it.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [SecuritySafeCriticalAttribute()]
    internal static unsafe DocRecommendationRoot* InitDocRecommendationRoot(DocRecommendationRoot* h) {
        // GCHandle.Alloc(null) makes a normal handle with no target. The ToInt32 that follows
        // throws OverflowException if the handle value does not fit in 32 bits.
        IntPtr ih = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = ih.ToInt32();
        return h;
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static unsafe DocRecommendationRoot*  SetDocRecommendationRoot(DocRecommendationRoot* h, DocCenterUI.ViewModel.DocRecommendation t) {
        // Reads the handle value stored by InitDocRecommendationRoot; a root that was never
        // initialized or was freed holds no valid handle.
        IntPtr ih = new IntPtr(*((int*)h));
        GCHandle handle = (GCHandle) ih;
        // The target is updated in the runtime's handle table, so the int stored in the root stays
        // valid and need not be rewritten.
        handle.Target = t;
        return h;
    }
}

// DocCenterUI.ViewModel.DocCenterCommonState unmanaged wrapper class

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecuritySafeCriticalAttribute()]
    internal static unsafe DocCenterCommonStateRoot* InitDocCenterCommonStateRoot(DocCenterCommonStateRoot* h) {
        // Same pattern as InitDocRecommendationRoot: an empty handle whose value is
        // stored as 32 bits in the first word of the root.
        IntPtr ih = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = ih.ToInt32();
        return h;
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static unsafe void FreeDocCenterCommonStateRoot(DocCenterCommonStateRoot* h) {
        // Reads the handle value that InitDocCenterCommonStateRoot stored.
        IntPtr ih = new IntPtr(*((int*)h));
        GCHandle handle = (GCHandle) ih;
        // After Free the value is no longer a handle, so the slot is zeroed on the next line.
        handle.Free();
        *((int*)h) = 0;
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static unsafe DocCenterCommonStateRoot*  SetDocCenterCommonStateRoot(DocCenterCommonStateRoot* h, DocCenterUI.ViewModel.DocCenterCommonState t) {
        // The handle value from the root, set up earlier by InitDocCenterCommonStateRoot.
        IntPtr ih = new IntPtr(*((int*)h));
        GCHandle handle = (GCHandle) ih;
        // Retargets the existing handle rather than allocating a new one.
        handle.Target = t;
        return h;
    }
}

// DocCenterUI.ViewModel.MiniDocCenterViewModel unmanaged wrapper class

internal partial class Module1 {
    /// <summary>
    /// The first word of MiniDocCenterViewModel points to the DocItemCollection block.
    /// </summary>
    internal static unsafe DocItemCollection* GetDocItemCollection(MiniDocCenterViewModel* h) {
        return (DocItemCollection*)*(int*)h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Builds the chain h → t → p → handle → Instance.DocItems, each link a 4-byte word.
    /// </summary>
    internal static unsafe MiniDocCenterViewModel* InitMiniDocCenterViewModel(MiniDocCenterViewModel* h) {
        DocItemCollectionWrapper* p = (DocItemCollectionWrapper*)@new(4u);
        bool wrapperConstructed = false;
        try
        {
            if (p != null)
            {
                InitDocItemCollectionRoot((DocItemCollectionRoot*)p);
            }
            wrapperConstructed = true;
        }
        finally
        {
            // If root setup throws, the wrapper is deleted before the exception leaves.
            if (!wrapperConstructed)
            {
                delete(p);
            }
        }
        // Binds the handle to the singleton's DocItems value as it is at this point.
        SetDocItemCollectionRoot((DocItemCollectionRoot*)p, DocCenterUI.ViewModel.MiniDocCenterViewModel.Instance.DocItems);

        // t's first word is set to p, and t's address goes into h's first word.
        DocItemCollection* t = (DocItemCollection*)@new(4u);
        if (t != null)
        {
            *(int*)t = (int)p;
        }
        
        *(int*)h = (int)t;
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Releases the block in h's first word after DestroyDocItemCollection has torn down its
    /// contents; a 0 slot is skipped.
    /// </summary>
    internal static unsafe void DestroyMiniDocCenterViewModel(MiniDocCenterViewModel* h) {
        DocItemCollection* p = (DocItemCollection*)*(int*)h;
        if (p != null)
        {
        DestroyDocItemCollection(p);
        delete(p);
        }
    }
}

// DocCenterUI.ViewModel.MiniDocCenterViewModelEvents unmanaged wrapper class

internal partial class Module1 {
    internal static unsafe void DestroyMiniDocCenterViewModelEventWrapper(MiniDocCenterViewModelEventWrapper* h) {
        // The first word of the event wrapper holds the events-wrapper pointer.
        MiniDocCenterViewModelEventsWrapper* p = *(MiniDocCenterViewModelEventsWrapper**)h;
        if (p != null)
        {
        // The handle is freed before the block that holds it is deleted.
        FreeMiniDocCenterViewModelEventsRoot((MiniDocCenterViewModelEventsRoot*)p);
        delete(p);
        }
    }
}

internal partial class Module1 {
    /// <summary>
    /// Bit 0 of p decides whether the block is deleted after its handle is freed.
    /// </summary>
    internal static unsafe void* DeleteMiniDocCenterViewModelEventsWrapper(MiniDocCenterViewModelEventsWrapper* h, uint p) {
        FreeMiniDocCenterViewModelEventsRoot((MiniDocCenterViewModelEventsRoot*)h);
        if ((p & 1) != 0) {
        delete(h);
        }
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Frees only the handle.
    /// </summary>
    internal static unsafe void DestroyMiniDocCenterViewModelEventsWrapper(MiniDocCenterViewModelEventsWrapper* h) {
        FreeMiniDocCenterViewModelEventsRoot((MiniDocCenterViewModelEventsRoot*)h);
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecuritySafeCriticalAttribute()]
    internal static unsafe MiniDocCenterViewModelEventsRoot* InitMiniDocCenterViewModelEventsRoot(MiniDocCenterViewModelEventsRoot* h) {
        // An empty handle whose 32-bit value is stored in the root's first word.
        IntPtr ih = (IntPtr)GCHandle.Alloc(null);
        *((int*)h) = ih.ToInt32();
        return h;
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static unsafe void FreeMiniDocCenterViewModelEventsRoot(MiniDocCenterViewModelEventsRoot* h) {
        // Reads the handle value stored by InitMiniDocCenterViewModelEventsRoot.
        IntPtr ih = new IntPtr(*((int*)h));
        GCHandle handle = (GCHandle) ih;
        // Releases the handle; the slot is zeroed next.
        handle.Free();
        *((int*)h) = 0;
    }
}

internal partial class Module1 {
    [DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static unsafe MiniDocCenterViewModelEventsRoot*  SetMiniDocCenterViewModelEventsRoot(MiniDocCenterViewModelEventsRoot* h, MiniDocCenterViewModelEvents t) {
        // Reads the handle value from the root's first word.
        IntPtr ih = new IntPtr(*((int*)h));
        GCHandle handle = (GCHandle) ih;
        // Points the existing handle at the events object.
        handle.Target = t;
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Returns h without reading p.
    /// </summary>
    internal static unsafe MiniDocCenterWindow* CopyMiniDocCenterWindow(MiniDocCenterWindow* h, MiniDocCenterWindow* p) {
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Writes nothing into h.
    /// </summary>
    internal static unsafe MiniDocCenterWindow* InitMiniDocCenterWindow(MiniDocCenterWindow* h) {
        return h;
    }
}

internal partial class Module1 {
    internal static unsafe HWND__* GetMiniDocCenterHwnd() {
        // Returns the static s_hwnd as it currently stands; this method does not set it.
        return s_hwnd;
    }
}

internal partial class Module1 {
    internal static IntPtr MiniDocCenterWindowHook(
        IntPtr hwnd,
        int msg,
        IntPtr wParam,
        IntPtr lParam,
        ref bool handled)
    {
        // Message code 2 runs the close cleanup.
        if (msg == 2)
        {
            MiniDocCenterClosedCleanUp();
        }
        else
        {
            // Any other message fetches the message code once and caches it in shutdownMsgCode. If
            // the lookup returns 0, it is retried on the next message.
            if (shutdownMsgCode == 0)
            {
                shutdownMsgCode = GetDocWindowsHapIdMessage();
            }
        }
        // Returns zero and leaves handled unchanged, so messages continue to default handling.
        return IntPtr.Zero;
    }
}

// QBAllIncomeTransaction unmanaged wrapper class

internal partial class Module1 {
    /// <summary>
    /// The first word of the struct is the wrapper pointer.
    /// </summary>
    internal static unsafe QBAllIncomeTransactionWrapper* GetQBAllIncomeTransactionWrapper(QBAllIncomeTransaction* h) {
        return (QBAllIncomeTransactionWrapper*)*(int*)h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Stores pItem in h's first word. DestroyQBAllIncomeTransaction later frees that wrapper's
    /// handle and deletes it, so the struct takes over pItem.
    /// </summary>
    internal static unsafe QBAllIncomeTransaction* InitQBAllIncomeTransaction(QBAllIncomeTransaction* h, QBAllIncomeTransactionWrapper* pItem) {
        *(int*)h = (int)pItem;
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Frees the wrapper's handle and then deletes the wrapper; a 0 slot is skipped.
    /// </summary>
    internal static unsafe void DestroyQBAllIncomeTransaction(QBAllIncomeTransaction* h) {
        QBAllIncomeTransactionWrapper* p = (QBAllIncomeTransactionWrapper*)*(int*)h;
        if (p != null)
        {
        FreeQBAllIncomeTransactionRoot((QBAllIncomeTransactionRoot*)p);
        delete(p);
        }
    }
}

internal partial class Module1 {
    /// <summary>
    /// With bit 0 of p set the wrapper is also deleted; otherwise only its handle is freed.
    /// </summary>
    internal static unsafe void* DeleteQBAllIncomeTransactionWrapper(QBAllIncomeTransactionWrapper* h, uint p) {
        FreeQBAllIncomeTransactionRoot((QBAllIncomeTransactionRoot*)h);
        if ((p & 1) != 0) {
        delete(h);
        }
        return h;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Frees the handle and keeps the block.
    /// </summary>
    internal static unsafe void DestroyQBAllIncomeTransactionWrapper(QBAllIncomeTransactionWrapper* h) {
        FreeQBAllIncomeTransactionRoot((QBAllIncomeTransactionRoot*)h);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionId(QBAllIncomeTransaction* h, int id) {
        // Each accessor reads the wrapper pointer from h's first word and resolves it through
        // GetQBAllIncomeTransaction to the managed object.
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).TransId = id;
    }
}

internal partial class Module1 {
    /// <summary>
    /// Reads TransId through the same lookup.
    /// </summary>
    internal static unsafe int GetIncomeTransactionId(QBAllIncomeTransaction* h) {
        return GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).TransId;
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionDate(QBAllIncomeTransaction* h, char* value) {
        // The date arrives as text and goes into DateAsString unparsed.
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).DateAsString = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionType(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).Type = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionName(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).Name = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionDueDate(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).DueDateAsString = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionAmountDue(QBAllIncomeTransaction* h, char* value) {
        // Amounts also stay as text.
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).AmountDueAsString = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionTotal(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).TotalAsString = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionStatus(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).Status = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionNum(QBAllIncomeTransaction* h, char* value) {
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).Num = new string(value);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionAging(QBAllIncomeTransaction* h, char* aging) {
        // Aging is stored as a string.
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).AgingAsString = new string(aging);
    }
}

internal partial class Module1 {
    internal static unsafe void SetIncomeTransactionPaid(QBAllIncomeTransaction* h, char* paid) {
        // Paid is stored as text.
        GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).Paid = new string(paid);
    }
}

internal partial class Module1 {
    /// <summary>
    /// Returns IsActive as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIncomeTransactionActive(QBAllIncomeTransaction* h) {
        return GetQBAllIncomeTransaction((QBAllIncomeTransactionWrapper*)*(int*)h).IsActive;
    }
}
