using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using QBProActiveView.AlertTemplates;

/// <summary>
/// The pieces of the bridge that the other files use and that the decompiled set lacks: its statics,
/// the helpers that other files call under another name, the MSVC string and vector operations the
/// jobs reach, and the wrapper constructors that give the host's objects their managed item.
/// </summary>
internal unsafe partial class Module1
{
    // Running flags and the host's registered message ids (0 until fetched).
    internal static bool leadWindowOpen, ts, uk, ut, isTestRunning, moneyBarRunning, paymentCenterRunning, aby, vh;
    // The diagnostics dashboard is built on the first refresh.
    internal static bool us = true;
    internal static int leadWindowsHapIdMessage, tp, tr, uj, hapIdMessage, shutdownMsgCode;
    internal static HWND__* tq, tt, s_hwnd, vp, vi;
    internal static LeadItemCommandHandler* leadItemCommandHandler;
    internal static void* abv, g_DismissMaintenanceAlertsCommand;

    internal static QBShortCutsWrapper* QBShortCutsWrapper_Construct(QBShortCutsWrapper* h)
    {
        ShortcutItemRoot_Assign(ShortcutItemRoot_Construct((ShortcutItemRoot*)h), new LeftNavigationPane.QBShortCuts.Model.ShortcutItem());
        return h;
    }

    internal static LeftNavAccDetailWrapper* LeftNavAccDetailWrapper_Construct(LeftNavAccDetailWrapper* h)
    {
        AccountDetailsRoot_Assign(AccountDetailsRoot_Construct((AccountDetailsRoot*)h), new LeftNavigationPane.Balances.Model.AccountDetails());
        return h;
    }

    internal static LNPQBTransactionWrapper* LNPQBTransactionWrapper_Construct(LNPQBTransactionWrapper* h, LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction t)
    {
        QBTransactionRoot_Assign(QBTransactionRoot_Construct((QBTransactionRoot*)h), t);
        return h;
    }

    internal static QBShortCutsCollectionWrapper* QBShortCutsCollectionWrapper_Construct(QBShortCutsCollectionWrapper* h)
    {
        ConstructRoot(h, new List<LeftNavigationPane.QBShortCuts.Model.ShortcutItem>());
        return h;
    }

    internal static LeftNavAccDetailCollWrapper* LeftNavAccDetailCollWrapper_Construct(LeftNavAccDetailCollWrapper* h)
    {
        ConstructRoot(h, new List<LeftNavigationPane.Balances.Model.AccountDetails>());
        return h;
    }

    internal static QBAllIncomeTransactionCollectionWrapper* InitTransactionCollectionWrapper(QBAllIncomeTransactionCollectionWrapper* h)
    {
        ConstructRoot(h, new List<QBMoneyBar.Model.QBAllIncomeTransactionEntity>());
        return h;
    }

    // A gcroot slot that holds its managed object from the start.
    private static void ConstructRoot(void* h, object target)
    {
        *(int*)h = (int)((IntPtr)GCHandle.Alloc(target)).ToPointer();
    }

    internal static QBAllIncomeTransactionWrapper* InitQBAllIncomeTransactionWrapper(QBAllIncomeTransactionWrapper* h)
    {
        SetTransactionEntityRootTarget(AllocTransactionEntityRoot((AllIncomeTransactionEntityRoot*)h), new QBMoneyBar.Model.QBAllIncomeTransactionEntity());
        return h;
    }

    internal static DocItemWrapper* ConstructDocItemWrapper(DocItemWrapper* h)
    {
        SetDocItemHandle(AllocDocItemHandle((eb*)h), new DocCenterUI.ViewModel.DocItem());
        return h;
    }

    internal static PaymentItemWrapper* InitPaymentItemWrapper(PaymentItemWrapper* h)
    {
        SetPaymentItemRootTarget(AllocPaymentItemRoot((PaymentItemRoot*)h), new PaymentCenter.ViewModel.PaymentItem());
        return h;
    }

    internal static LeadItemWrapper* LeadItemWrapper_Construct(LeadItemWrapper* h, int leadId, char* name, int customerRecNum)
    {
        LeadItemRoot_Assign(LeadItemRoot_Construct((LeadItemRoot*)h), new LeadCenter.ViewModel.LeadItem { LeadID = leadId, Name = new string(name), CustomerRecNum = customerRecNum });
        return h;
    }

    internal static ToDoQbEntityWrapper* ConstructToDoQbEntityWrapper(ToDoQbEntityWrapper* h, int recNum, char* name, [MarshalAs(UnmanagedType.U1)] bool isConverted)
    {
        ConstructRoot(h, new ToDoCenter.Model.QbEntity { RecNum = recNum, QbEntityName = new string(name), IsConverted = isConverted });
        return h;
    }

    internal static ToDoModelWrapper* ConstructToDoModelWrapper(ToDoModelWrapper* h, int toDoId, int entityType, int entityId, char* note)
    {
        ConstructRoot(h, new ToDoCenter.Model.ToDoModel { ToDoID = toDoId, EntityType = entityType, EntityID = entityId, Note = new string(note) });
        return h;
    }

    internal static void LeadItemListRoot_Destruct(LeadItemListRoot* h)
    {
        FreeLeadItemListHandle((gn*)h);
    }

    internal static void asy(LeadItemCollection* h)
    {
        LeadItemCollection_Destruct(h);
    }

    internal static LeftNavigationPane.QBShortCuts.Model.ShortcutItem GetQBShortcut(QBShortcutRoot* h)
    {
        return ShortcutItemRoot_Get((ShortcutItemRoot*)h);
    }

    internal static LeftNavigationPane.Balances.Model.AccountDetails AccountDetailsRoot_GetItem(AccountDetailsRoot* h)
    {
        return AccountDetailsRoot_Get(h);
    }

    internal static DocItemCollectionRoot* InitDocItemCollectionRoot(DocItemCollectionRoot* h)
    {
        AllocDocItemListHandle((gl*)h);
        return h;
    }

    internal static DocItemCollectionRoot* SetDocItemCollectionRoot(DocItemCollectionRoot* h, IList<DocCenterUI.ViewModel.DocItem> t)
    {
        SetDocItemListHandle((gl*)h, t);
        return h;
    }

    internal static QBMoneyBar.Model.QBAllIncomeTransactionEntity GetQBAllIncomeTransaction(QBAllIncomeTransactionWrapper* h)
    {
        return GetTransactionEntity((AllIncomeTransactionEntityRoot*)h);
    }

    internal static void FreeQBAllIncomeTransactionRoot(QBAllIncomeTransactionRoot* h)
    {
        FreeTransactionEntityRoot((AllIncomeTransactionEntityRoot*)h);
    }

    internal static QBTransactionWrapper* cfv(QBTransactionWrapper* h, QBCalendar.Model.QBTransaction t)
    {
        chi(chg((dk*)h), t);
        return h;
    }

    internal static QBCalendar.Model.QBTransaction bjl(QBTransactionRoot* h)
    {
        return chj((dk*)h);
    }

    internal static QBInvoiceDataWrapper* bma(QBInvoiceDataWrapper* h, TransactionLeftPane.Model.QBInvoiceData t)
    {
        InvoiceRootSet(InvoiceRootInit((eh*)h), t);
        return h;
    }

    // The transaction left pane's invoices: the first load, then the host's adds, changes and deletes.
    internal static void TransactionLeftPaneLoadInvoice(TransactionLeftPaneViewModel* h, QBInvoiceData* pInvoice)
    {
        TransactionLeftPane.ViewModel.TransactionLeftPaneViewModel.Instance.AddDataToCustomerList(InvoiceRootGet((eh*)*(int*)pInvoice));
    }

    internal static void TransactionLeftPaneAddInvoice(TransactionLeftPaneViewModel* h, QBInvoiceData* pInvoice)
    {
        TransactionLeftPane.ViewModel.TransactionLeftPaneViewModel.Instance.AddNewDataToCustomerList(InvoiceRootGet((eh*)*(int*)pInvoice));
    }

    internal static void TransactionLeftPaneUpdateInvoice(TransactionLeftPaneViewModel* h, QBInvoiceData* pInvoice)
    {
        TransactionLeftPane.ViewModel.TransactionLeftPaneViewModel.Instance.UpdateDataInExistingCustomerList(InvoiceRootGet((eh*)*(int*)pInvoice));
    }

    internal static void TransactionLeftPaneDeleteInvoice(TransactionLeftPaneViewModel* h, QBInvoiceData* pInvoice)
    {
        TransactionLeftPane.ViewModel.TransactionLeftPaneViewModel.Instance.DeteleDataInExistingCustomerList(InvoiceRootGet((eh*)*(int*)pInvoice));
    }

    /// <summary>
    /// Loads the recommendations of the access point that h (a string) names and appends one
    /// RecommendationInterop per recommendation to the vector: its wrapper of the handle, at +4, is
    /// what ciq, cir and cis read. Returns how many were appended.
    /// </summary>
    internal static int LoadRecommendations(RecommendationLibInterop* h, jg* recommendations)
    {
        var provider = new Intuit.FenriVex.RecommendationsLib.RecommendationsProvider(new string((sbyte*)StringData(h, 1)));
        provider.LoadRecommendations();
        foreach (Intuit.FenriVex.RecommendationsLib.Consumer.Recommendation recommendation in provider.Recommendations)
        {
            RecommendationInterop* item = (RecommendationInterop*)@new(8);
            *(int*)item = 0;
            *(int*)((byte*)item + 4) = (int)cjg((RecommendationsWrapper*)@new(4), recommendation);
            cjj(recommendations, &item);
        }
        return provider.Recommendations.Count;
    }

    /// <summary>
    /// The alerts of the maintenance configuration that the host shows on the dashboard.
    /// </summary>
    internal static List<string> GetVisibleAlerts()
    {
        var visibleAlerts = new List<string>();
        byte* buffer = stackalloc byte[28];
        std.@string* alertName = (std.@string*)buffer;
        foreach (QBProactiveAlert alert in AlertReaderFactory.GetAlertReader().GetProActiveConfiguration().QBProactiveAlerts)
        {
            sbyte* id = cez(alert.ID);
            AnsiStringConstruct(alertName, id);
            Marshal.FreeHGlobal((IntPtr)id);
            if (GetAlertVisibilityInDashboard(alertName))
            {
                visibleAlerts.Add(alert.ID);
            }
            AnsiStringTidy(alertName);
        }
        return visibleAlerts;
    }

    /// <summary>
    /// An ANSI copy for the native caller, who frees it with the HGlobal free; null stays null.
    /// </summary>
    internal static sbyte* cez(string s)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(s).ToPointer();
    }

    internal static string BSTR_To_String(char* bstr)
    {
        return bstr == null ? string.Empty : Marshal.PtrToStringBSTR((IntPtr)bstr);
    }

    /// <summary>
    /// An empty or unreadable amount counts as 0.
    /// </summary>
    internal static decimal BSTR_To_Decimal(char* bstr)
    {
        decimal value;
        return decimal.TryParse(BSTR_To_String(bstr), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
    }

    // MSVC strings (28 bytes): the characters sit inline in the first 16 bytes until the capacity at
    // +20 reaches 16 bytes' worth, then in a heap buffer whose address is at +0; the length is at +16.
    // charSize is 1 for std::string, 2 for std::wstring.
    internal static byte* StringData(void* h, uint charSize)
    {
        return 16u / charSize <= *(uint*)((byte*)h + 20) ? (byte*)*(int*)h : (byte*)h;
    }

    private static uint StringLength(void* h)
    {
        return *(uint*)((byte*)h + 16);
    }

    private static void SetLength(void* h, uint length, uint charSize)
    {
        *(uint*)((byte*)h + 16) = length;
        byte* end = StringData(h, charSize) + length * charSize;
        for (uint i = 0; i < charSize; i++)
        {
            end[i] = 0;
        }
    }

    // Makes room for capacity characters, keeping the current ones.
    private static void Reserve(void* h, uint capacity, uint charSize)
    {
        uint oldCapacity = *(uint*)((byte*)h + 20);
        if (capacity <= oldCapacity)
        {
            return;
        }
        byte* buffer = (byte*)@new((capacity + 1) * charSize);
        memmove(buffer, StringData(h, charSize), (StringLength(h) + 1) * charSize);
        if (16u / charSize <= oldCapacity)
        {
            delete((void*)*(int*)h);
        }
        *(int*)h = (int)buffer;
        *(uint*)((byte*)h + 20) = capacity;
    }

    // Source characters inside h itself never need more room, so they stay put while they move.
    private static void* Assign(void* h, byte* source, uint count, uint charSize)
    {
        Reserve(h, count, charSize);
        memmove(StringData(h, charSize), source, count * charSize);
        SetLength(h, count, charSize);
        return h;
    }

    private static void* AssignSubstring(void* h, void* right, uint position, uint count, uint charSize)
    {
        uint length = StringLength(right);
        if (length < position)
        {
            throw new ArgumentOutOfRangeException("position");
        }
        return Assign(h, StringData(right, charSize) + position * charSize, Math.Min(count, length - position), charSize);
    }

    internal static std.@string* blg(std.@string* h, sbyte* ptr, uint count)
    {
        return (std.@string*)Assign(h, (byte*)ptr, count, 1);
    }

    internal static std.@string* blg(std.@string* h, std.@string* right, uint position, uint count)
    {
        return (std.@string*)AssignSubstring(h, right, position, count, 1);
    }

    internal static std.@string* blg(std.@string* h, std.@string* right)
    {
        return blg(h, right, 0, uint.MaxValue);
    }

    internal static std.wstring* ahi(std.wstring* h, char* ptr, uint count)
    {
        return (std.wstring*)Assign(h, (byte*)ptr, count, 2);
    }

    internal static std.wstring* ahi(std.wstring* h, std.wstring* right, uint position, uint count)
    {
        return (std.wstring*)AssignSubstring(h, right, position, count, 2);
    }

    /// <summary>
    /// Erases count characters (all to the end for uint.MaxValue) from position on.
    /// </summary>
    internal static std.@string* bls(std.@string* h, uint position, uint count)
    {
        uint length = StringLength(h);
        if (length < position)
        {
            throw new ArgumentOutOfRangeException("position");
        }
        count = Math.Min(count, length - position);
        byte* data = StringData(h, 1);
        memmove(data + position, data + position + count, length - position - count);
        SetLength(h, length - count, 1);
        return h;
    }

    /// <summary>
    /// Appends count copies of ch.
    /// </summary>
    internal static std.@string* cjb(std.@string* h, uint count, sbyte ch)
    {
        uint length = StringLength(h);
        Reserve(h, length + count, 1);
        sbyte* data = (sbyte*)StringData(h, 1);
        for (uint i = 0; i < count; i++)
        {
            data[length + i] = ch;
        }
        SetLength(h, length + count, 1);
        return h;
    }

    internal static char* ahz(uint count, int hint)
    {
        return (char*)@new(count * 2);
    }

    internal static RecommendationInterop** ckc(uint count, int hint)
    {
        return (RecommendationInterop**)@new(count * 4);
    }

    /// <summary>
    /// vector&lt;RecommendationInterop*&gt;: makes room for count more elements, growing by half
    /// (cjr) into a new block.
    /// </summary>
    internal static void cjl(jg* h, uint count)
    {
        uint size = cjp(h);
        if (count <= cjo(h) - size)
        {
            return;
        }
        if (cjq(h) - size < count)
        {
            throw new InvalidOperationException("vector<T> too long");
        }
        uint capacity = cjr(h, size + count);
        RecommendationInterop** first = *(RecommendationInterop***)h;
        RecommendationInterop** buffer = ckc(capacity, 0);
        memmove(buffer, first, size * 4);
        if (first != null)
        {
            delete(first);
        }
        *(int*)h = (int)buffer;
        *(int*)((byte*)h + 4) = (int)(buffer + size);
        *(int*)((byte*)h + 8) = (int)(buffer + capacity);
    }

    // The e-mail record: three strings at 0, 28 and 56.
    internal static void bxe(SMailMessage1.SEmailData* h, SMailMessage1.SEmailData* right)
    {
        for (int offset = 0; offset < 84; offset += 28)
        {
            cdq(null, (std.@string*)((byte*)h + offset), (std.@string*)((byte*)right + offset));
        }
    }

    internal static void bxf(SMailMessage1.SEmailData* h)
    {
        for (int offset = 0; offset < 84; offset += 28)
        {
            AnsiStringTidy((std.@string*)((byte*)h + offset));
        }
    }

    internal static SMailMessage1.SEmailData* cdl(SMailMessage1.SEmailData* first, SMailMessage1.SEmailData* last, SMailMessage1.SEmailData* dest, std.ir* al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; first != last; first = (SMailMessage1.SEmailData*)((byte*)first + 84), dest = (SMailMessage1.SEmailData*)((byte*)dest + 84))
        {
            bxe(dest, first);
        }
        return dest;
    }

    // The 400-byte send-form record's fields are not in the first commit: it is copied as it stands
    // and releases nothing of its own.
    internal static void bxc(SSendFormData* h, SSendFormData* right)
    {
        memmove(h, right, 400);
    }

    internal static void bxd(SSendFormData* h)
    {
    }

    internal static void* cvs(uint size)
    {
        return NewArray(size);
    }

    internal static void cvp(void* p)
    {
        DeleteArray(p);
    }

    /// <summary>
    /// AtlThrow: raises the HRESULT.
    /// </summary>
    internal static void bws(int hr)
    {
        Marshal.ThrowExceptionForHR(hr);
    }

    internal static int _atexit_m(delegate*<void> func)
    {
        IntPtr f = (IntPtr)func;
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)f)();
        return 0;
    }

    // The managed class factories to release at exit: the bridge registers none.
    internal static void cni()
    {
    }
}
