/*
 * Connects native callers to the managed money bar, payment center and calendar objects through
 * opaque handles. A native object keeps one value in its first four bytes: either a pointer to a
 * wrapper or, for a root, a GCHandle stored as a 32-bit int. The Alloc functions create an empty
 * handle, the Set...RootTarget functions attach the managed object, the Get functions read it
 * back, and the Free functions release it and zero the slot. Most other functions unwrap a handle
 * and change one property, or forward to a singleton view model without reading h. The static
 * flags moneyBarRunning and paymentCenterRunning record whether each window is up.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using MoneyBarModel = QBMoneyBar.Model;
using QBMoneyBarDataAccess = QBMoneyBar.DataAccess;
using QBMoneyBarVM = QBMoneyBar.ViewModel;
using QBMoneyBarView = QBMoneyBar;


internal partial class Module1
{

    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="bActive">bool</param>
    internal static unsafe void SetTransactionActive(QBAllIncomeTransaction* h, [MarshalAs(UnmanagedType.U1)] bool bActive)
    {
        // h's first four bytes hold the wrapper pointer. That pointer is reinterpreted as the
        // entity root, whose own first four bytes hold the GCHandle. Every transaction accessor
        // below uses this same two-step unwrap, so the root must be the wrapper's first field.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).IsActive = (bool)bActive;
    }


    /// <summary>
    /// The bool crosses to native code as a single byte (U1). The setters' parameter attributes do
    /// the same for incoming flags, so a nonzero byte arrives as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBAllIncomeTransaction*</param>
    internal static unsafe bool GetTransactionAccntRecievable(QBAllIncomeTransaction* h)
    {
        // Reads the managed entity's flag on each call. Nothing is cached on the native side, so a
        // change made through SetTransactionAccntRecievable is seen at once.
        return GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).IsAccntRecievable;
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="bAccntRecievable">bool</param>
    internal static unsafe void SetTransactionAccntRecievable(QBAllIncomeTransaction* h, [MarshalAs(UnmanagedType.U1)] bool bAccntRecievable)
    {
        // The (bool) cast changes nothing; marshalling has already turned the native byte into a
        // bool.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).IsAccntRecievable = (bool)bAccntRecievable;
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetTransactionMemo(QBAllIncomeTransaction* h, char* value)
    {
        // new string(char*) copies characters up to the first null character, so the native buffer
        // is no longer needed once the call returns.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).Memo = new string(value);
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBAllIncomeTransaction*</param>
    internal static unsafe bool GetTransactionFullyInvoiced(QBAllIncomeTransaction* h)
    {
        // Returns whatever the entity currently holds, whether it was set here or by managed code.
        return GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).IsFullyInvoiced;
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="bIsInvoiced">bool</param>
    internal static unsafe void SetTransactionFullyInvoiced(QBAllIncomeTransaction* h, [MarshalAs(UnmanagedType.U1)] bool bIsInvoiced)
    {
        // Overwrites the flag on the shared entity object. Any managed code holding the same
        // entity sees the new value.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).IsFullyInvoiced = (bool)bIsInvoiced;
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="sentStatus">char*</param>
    internal static unsafe void SetTransactionSentStatus(QBAllIncomeTransaction* h, char* sentStatus)
    {
        // The status text is stored as given; its content is not checked here.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).SentStatus = new string(sentStatus);
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="NoPost">unsigned short</param>
    internal static unsafe void SetTransactionNoPost(QBAllIncomeTransaction* h, ushort NoPost)
    {
        // The native side passes a 16-bit flag rather than a bool, and any nonzero value counts as
        // set. For example, NoPost = 2 stores true, and GetTransactionNoPost later returns 1, not
        // 2.
        bool bNoPost;
        if (NoPost == 0)
        {
            bNoPost = (bool)false;
        }
        else
        {
            bNoPost = (bool)true;
        }

        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).NoPost = (bool)bNoPost;
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    internal static unsafe ushort GetTransactionNoPost(QBAllIncomeTransaction* h)
    {
        // Maps the managed bool back to 1 or 0, the only two values this getter can return.
        return (ushort)((GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).NoPost) ? 1 : 0);
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetTransactionPhoneNumber(QBAllIncomeTransaction* h, char* value)
    {
        // Same copy-then-store pattern as SetTransactionMemo; the phone text is not validated.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).PhoneNumber = new string(value);
    }


    /// <param name="h">QBAllIncomeTransaction*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetTransactionEmail(QBAllIncomeTransaction* h, char* value)
    {
        // The email text is stored as given, with no format check here.
        GetTransactionEntity((AllIncomeTransactionEntityRoot*)*(int*)h).Email = new string(value);
    }


    /// <param name="h">AllIncomeTransactionEntityRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe AllIncomeTransactionEntityRoot* AllocTransactionEntityRoot(AllIncomeTransactionEntityRoot* h)
    {
        // Allocates a normal GCHandle with no target yet, so the slot is filled before
        // SetTransactionEntityRootTarget attaches an entity. Until a target is set,
        // GetTransactionEntity returns null, and the property accessors above would throw
        // NullReferenceException.
        IntPtr p = (IntPtr)GCHandle.Alloc(null);
        *(int*)h = (int)p.ToPointer();
        // Returns the same pointer so the call can be used like a constructor.
        return h;
    }


    /// <param name="h">AllIncomeTransactionEntityRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe void FreeTransactionEntityRoot(AllIncomeTransactionEntityRoot* h)
    {
        // The stored int is turned back into the handle. Freeing it releases this root's reference
        // to the entity, and zeroing the slot marks the root as empty.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">AllIncomeTransactionEntityRoot*</param>
    /// <param name="t">QBAllIncomeTransactionEntity</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe AllIncomeTransactionEntityRoot* SetTransactionEntityRootTarget(AllIncomeTransactionEntityRoot* h, MoneyBarModel.QBAllIncomeTransactionEntity t)
    {
        // Changing the target reuses the existing handle. The slot value stays the same, and
        // native code holding this root sees the new entity on its next access.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Target = t;
        return h;
    }


    /// <param name="h">AllIncomeTransactionEntityRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe MoneyBarModel.QBAllIncomeTransactionEntity GetTransactionEntity(AllIncomeTransactionEntityRoot* h)
    {
        // The cast throws InvalidCastException if the target has another type. It returns null if
        // no target has been set.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        return (MoneyBarModel.QBAllIncomeTransactionEntity)tmp.Target;
    }


    /// <param name="h">QBAllIncomeTransactionCollection*</param>
    /// <param name="pWrapper">QBAllIncomeTransactionCollectionWrapper*</param>
    internal static unsafe QBAllIncomeTransactionCollection* InitTransactionCollection(QBAllIncomeTransactionCollection* h, QBAllIncomeTransactionCollectionWrapper* pWrapper)
    {
        *(int*)h = (int)pWrapper;
        // Stores the wrapper pointer as the collection's first int without allocating anything.
        // The collection now owns the wrapper, and DestroyTransactionCollection frees it later.
        return h;
    }


    /// <param name="h">QBAllIncomeTransactionCollection*</param>
    internal static unsafe void DestroyTransactionCollection(QBAllIncomeTransactionCollection* h)
    {
        QBAllIncomeTransactionCollectionWrapper* tmp;
        uint h0; // adapter for h
        // The slot is read as unsigned so it can be tested against zero below.
        h0 = (uint)*(int*)h;

        // Zero means the collection never got a wrapper or was already destroyed. Nothing is freed
        // then, so a second destroy call does nothing.
        if (0u != h0)
        {
            tmp = (QBAllIncomeTransactionCollectionWrapper*)h0;
            // The list handle is freed before the wrapper memory because the handle value is
            // stored inside that memory.
            FreeTransactionListRoot((AllIncomeTransactionListRoot*)tmp);
            delete(tmp);
            *(int*)h = 0;
        }
    }


    /// <param name="h">QBAllIncomeTransactionCollectionWrapper*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeleteTransactionCollectionWrapper(QBAllIncomeTransactionCollectionWrapper* h, uint p)
    {
        // Bit 0 of p decides whether the wrapper memory is released as well. p = 1 frees the
        // handle and deletes h; p = 0 only frees the handle. Either way, h is returned.
        FreeTransactionListRoot(((AllIncomeTransactionListRoot*)h));
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">QBAllIncomeTransactionCollectionWrapper*</param>
    internal static unsafe void DestroyTransactionCollectionWrapper(QBAllIncomeTransactionCollectionWrapper* h)
    {
        // Frees only the list handle; the wrapper memory stays with the caller.
        FreeTransactionListRoot((AllIncomeTransactionListRoot*)h);
    }


    /// <param name="h">QBAllIncomeTransactionCollection*</param>
    /// <param name="pItem">QBAllIncomeTransaction*</param>
    internal static unsafe void AddTransactionToCollection(QBAllIncomeTransactionCollection* h, QBAllIncomeTransaction* pItem)
    {
        QBAllIncomeTransactionWrapper* tmp;
        // pItem's first int is the item's wrapper, and the wrapper's first field is the entity
        // root. The cast reaches the handle without copying the entity.
        tmp = (QBAllIncomeTransactionWrapper*)*(int*)pItem;

        // List.Add appends even when the same entity is already present, so adding twice leaves
        // two references. Call CollectionContainsTransaction first if duplicates matter.
        GetTransactionList((AllIncomeTransactionListRoot*)*(int*)h).Add(GetWrappedTransactionEntity((AllIncomeTransactionEntityRoot*)tmp));
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBAllIncomeTransactionCollection*</param>
    /// <param name="pItem">QBAllIncomeTransaction*</param>
    internal static unsafe bool CollectionContainsTransaction(QBAllIncomeTransactionCollection* h, QBAllIncomeTransaction* pItem)
    {
        QBAllIncomeTransactionWrapper* tmp;
        tmp = (QBAllIncomeTransactionWrapper*)*(int*)pItem;

        // List.Contains compares using the default equality comparer of the entity type.
        return GetTransactionList((AllIncomeTransactionListRoot*)*(int*)h).Contains(GetWrappedTransactionEntity((AllIncomeTransactionEntityRoot*)tmp));
    }


    /// <param name="h">QBAllIncomeTransactionCollection*</param>
    internal static unsafe int GetTransactionCollectionCount(QBAllIncomeTransactionCollection* h)
    {
        // Reads Count from the managed list on each call, so it reflects every Add made so far.
        return GetTransactionList((AllIncomeTransactionListRoot*)*(int*)h).Count;
    }


    /// <param name="h">AllIncomeTransactionListRoot*</param>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void FreeTransactionListRoot(AllIncomeTransactionListRoot* h)
    {
        // Freeing the handle drops only this root's reference; the list and its entities stay
        // alive while anything else refers to them.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">AllIncomeTransactionListRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe List<MoneyBarModel.QBAllIncomeTransactionEntity> GetTransactionList(AllIncomeTransactionListRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // Same cast rules as GetTransactionEntity: a target of the wrong type throws, and no
        // target gives null.
        return (List<MoneyBarModel.QBAllIncomeTransactionEntity>)tmp.Target;
    }


    /// <param name="h">AllIncomeTransactionEntityRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe MoneyBarModel.QBAllIncomeTransactionEntity GetWrappedTransactionEntity(AllIncomeTransactionEntityRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // Does the same lookup as GetTransactionEntity. Callers reach it with a wrapper pointer
        // cast to a root.
        return (MoneyBarModel.QBAllIncomeTransactionEntity)tmp.Target;
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="p">MoneyBarViewModel*</param>
    internal static unsafe MoneyBarViewModel* CopyMoneyBarViewModel(MoneyBarViewModel* h, MoneyBarViewModel* p)
    {
        // Copy constructor not supported
        return h;
    }


    /// <param name="h">MoneyBarViewModel*</param>
    internal static unsafe MoneyBarViewModel* InitMoneyBarViewModel(MoneyBarViewModel* h)
    {
        // No native state is kept for the money bar view model. The setters below write to the
        // QBMoneyBarViewModal singleton and ignore h, so init and destroy have nothing to do.
        return h;
    }


    /// <param name="h">MoneyBarViewModel*</param>
    internal static unsafe void DestroyMoneyBarViewModel(MoneyBarViewModel* h)
    {
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="moneybarXML">char*</param>
    internal static unsafe void SetMoneyBarXml(MoneyBarViewModel* h, char* moneybarXML)
    {
        // Stored on the singleton rather than through h, so every native view model handle shares
        // this value, and the last call wins.
        QBMoneyBarVM.QBMoneyBarViewModal.Instance.MoneyBarXML = new string(moneybarXML);
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="allCustomerNameXml">char*</param>
    internal static unsafe void SetAllCustomerNameXml(MoneyBarViewModel* h, char* allCustomerNameXml)
    {
        // Written to the same singleton as SetMoneyBarXml; h is not read.
        QBMoneyBarVM.QBMoneyBarViewModal.Instance.AllCustomerNameXML = new string(allCustomerNameXml);
    }


    /// <param name="h">QBMoneyBarModelEventWrapper*</param>
    internal static unsafe void DestroyMoneyBarModelEventWrapper(QBMoneyBarModelEventWrapper* h)
    {
        QBMoneyBarViewModelEventWrapper* tmp;
        // h's first int is read as the event wrapper pointer. A null pointer skips all cleanup.
        tmp = (QBMoneyBarViewModelEventWrapper*)*(int*)h;

        if (tmp != null)
        {
            // The handle is freed before the wrapper memory is deleted, because the handle value
            // lives inside it.
            FreeMoneyBarViewModelEventRoot((MoneyBarViewModelEventRoot*)tmp);
            delete(tmp);
        }
    }


    /// <param name="h">QBMoneyBarViewModelEventWrapper*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeleteMoneyBarViewModelEventWrapper(QBMoneyBarViewModelEventWrapper* h, uint p)
    {
        // Uses the same convention as DeleteTransactionCollectionWrapper: bit 0 of p decides
        // whether h is deleted after its handle is freed.
        FreeMoneyBarViewModelEventRoot(((MoneyBarViewModelEventRoot*)h));
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">QBMoneyBarViewModelEventWrapper*</param>
    internal static unsafe void DestroyMoneyBarViewModelEventWrapper(QBMoneyBarViewModelEventWrapper* h)
    {
        // Frees the event handle only; the wrapper memory is left to the caller.
        FreeMoneyBarViewModelEventRoot((MoneyBarViewModelEventRoot*)h);
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="ptrQbTxnEntity">QBAllIncomeTransactionWrapper*</param>
    internal static unsafe void AddNewTxnEntity(MoneyBarViewModel* h, QBAllIncomeTransactionWrapper* ptrQbTxnEntity)
    {
        // A null wrapper is ignored, so nothing reaches the data layer for it.
        if (ptrQbTxnEntity != null)
        {
            // The entity object held by the handle is passed to the estimate entity data itself,
            // not a copy.
            QBMoneyBarDataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.AddNewTxnEntity(GetWrappedTransactionEntity((AllIncomeTransactionEntityRoot*)ptrQbTxnEntity));
        }
    }


    /// <param name="h">MoneyBarViewModel*</param>
    internal static unsafe void RefreshCacheListOnLinkedTransChange(MoneyBarViewModel* h)
    {
        // Takes no input from the native side; h is not read.
        QBMoneyBarDataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.RefreshCacheListOnLinkedTransChange();
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="ptrQbTxnEntity">QBAllIncomeTransactionWrapper*</param>
    internal static unsafe void UpdateTxnEntity(MoneyBarViewModel* h, QBAllIncomeTransactionWrapper* ptrQbTxnEntity)
    {
        // Like AddNewTxnEntity, a null wrapper makes the call do nothing.
        if (ptrQbTxnEntity != null)
        {
            QBMoneyBarDataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.UpdateTxnEntity(GetWrappedTransactionEntity((AllIncomeTransactionEntityRoot*)ptrQbTxnEntity));
        }
    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="txnId">int</param>
    internal static unsafe void DeleteTxnEntity(MoneyBarViewModel* h, int txnId)
    {
        // The native int id is widened to long; every int value, including negative ones, converts
        // exactly.
        QBMoneyBarDataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.DeleteTxnEntity((long)txnId);

    }


    /// <param name="h">MoneyBarViewModel*</param>
    /// <param name="addCustomerName">char*</param>
    /// <param name="operation">int</param>
    internal static unsafe void AddUpdateDeleteCustomerName(MoneyBarViewModel* h, char* addCustomerName, int operation)
    {
        // The XML is placed in a property first. Then the operation code is passed as given to the
        // same singleton instance.
        QBMoneyBarVM.QBMoneyBarViewModal.Instance.AddUpdateDeleteCustomerXml = new string(addCustomerName);
        QBMoneyBarVM.QBMoneyBarViewModal.Instance.AddUpdateDeleteCustomerName(operation);
    }


    /// <param name="h">MoneyBarViewModel*</param>
    internal static unsafe void ReleaseMoneyBarEntityFactory(MoneyBarViewModel* h)
    {
        // Forwards to the estimate entity data; h is not read.
        QBMoneyBarDataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.ReleaseMoneyBarEntityFactory();
    }


    /// <param name="h">MoneyBarViewModelEventRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe MoneyBarViewModelEventRoot* AllocMoneyBarViewModelEventRoot(MoneyBarViewModelEventRoot* h)
    {
        // Creates an empty handle, as AllocTransactionEntityRoot does.
        // SetMoneyBarViewModelEventRootTarget attaches the event object afterwards.
        IntPtr p = (IntPtr)GCHandle.Alloc(null);
        *(int*)h = (int)p.ToPointer();
        return h;
    }


    /// <param name="h">MoneyBarViewModelEventRoot*</param>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void FreeMoneyBarViewModelEventRoot(MoneyBarViewModelEventRoot* h)
    {
        // Releases the event object's handle and zeroes the slot, so the root reads as empty
        // afterwards.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">MoneyBarViewModelEventRoot*</param>
    /// <param name="t">QBMoneyBarViewModelEvent</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe MoneyBarViewModelEventRoot* SetMoneyBarViewModelEventRootTarget(MoneyBarViewModelEventRoot* h, QBMoneyBarViewModelEvent t)
    {
        // Reuses the existing handle and only changes what it points at.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Target = t;
        return h;
    }


    /// <param name="h">MoneyBarWindow*</param>
    internal static unsafe HWND__* GetMoneyBarWindowHandle(MoneyBarWindow* h)
    {
        // The window object's first four bytes are read directly as the native window handle; no
        // GCHandle is involved.
        return (HWND__*)*(int*)h;
    }


    /// <param name="h">MoneyBarWindow*</param>
    internal static unsafe MoneyBarWindow* InitMoneyBarWindow(MoneyBarWindow* h)
    {
        // Returns h unchanged and writes nothing into its slot.
        return h;
    }


    // Wrapper function for creating QB2WPFBridge
    /// <param name="parent">HWND__*</param>
    /// <param name="x">int</param>
    /// <param name="y">int</param>
    /// <param name="width">int</param>
    /// <param name="height">int</param>
    internal static unsafe HWND__* CreateMoneyBarWindow(HWND__* parent, int x, int y, int width, int height)
    {
        Intuit.QBWindows.QB2WPFBridge qbw;
        IntPtr tmp;
        // The parent pointer is wrapped once for the bridge and again below for the repository;
        // both wrap the same address.
        IntPtr parentHWND = new IntPtr((void*)parent);
        // The bridge is created under the native parent at the given position and size.
        qbw = new Intuit.QBWindows.QB2WPFBridge(parentHWND, x, y, width, height);

        tmp = new IntPtr((void*)parent);
        // The parent is stored on the repository singleton before the view is shown.
        QBMoneyBar.Model.QBMoneyBarDataRepository.Instance.QBParent = tmp;


        // A new view instance is created on each call.
        qbw.Show(new QBMoneyBar.QBMoneyBarView());

        // Set only after Show returns, so an exception from the bridge or the view leaves the flag
        // unchanged.
        moneyBarRunning = true;


        // Returns the bridge's host window, not the parent that was passed in.
        IntPtr H = qbw.GetHostWnd();
        return (HWND__*)H.ToPointer();
    }


    /// <param name="isRunning">bool</param>
    internal static void SetMoneyBarRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
    {
        // Shares the flag with CreateMoneyBarWindow, which sets it to true; native code can clear
        // it here.
        moneyBarRunning = isRunning;

    }


    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMoneyBarRunning()
    {
        // Reports the flag last written by CreateMoneyBarWindow or SetMoneyBarRunning.
        return moneyBarRunning;

    }


    /// <param name="h">PaymentItem*</param>
    internal static unsafe PaymentItemWrapper* GetPaymentItemWrapper(PaymentItem* h)
    {
        // Reads the item's first int as its wrapper pointer without checking for zero.
        return (PaymentItemWrapper*)*(int*)h;
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    internal static unsafe PaymentCenterViewModel* InitPaymentCenterViewModel(PaymentCenterViewModel* h)
    {
        PaymentItemCollection* tmp;
        // The wrapper is four bytes, exactly one int slot for the list's GCHandle.
        PaymentItemCollectionWrapper* wrapper = (PaymentItemCollectionWrapper*)@new(4u);

        if (wrapper != null)
        {
            // If the handle allocation throws, the wrapper memory is deleted and the exception
            // rethrown, so h is never written.
            try
            {
                InitPaymentItemCollectionWrapper(wrapper);
            }
            catch
            {
                delete(wrapper);
                throw;
            }
        }

        // The target is the list returned by the singleton's PaymentItems, stored here without
        // copying. The collection functions below act on that same object.
        SetPaymentItemListRootTarget((PaymentItemListRoot*)wrapper, PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.PaymentItems);

        // A second four-byte block holds the wrapper pointer, giving the chain h, collection,
        // wrapper, GCHandle, list.
        tmp = (PaymentItemCollection*)@new(4u);
        if (tmp != null)
        {
            *(int*)tmp = (int)wrapper;
        }
        *(int*)h = (int)tmp;
        // If the second allocation returned null, h's slot becomes 0, and
        // DestroyPaymentCenterViewModel will then skip all cleanup.
        return h;
    }


    /// <param name="h">PaymentItemCollectionWrapper*</param>
    internal static unsafe PaymentItemCollectionWrapper* InitPaymentItemCollectionWrapper(PaymentItemCollectionWrapper* h)
    {
        // Gives the wrapper an empty handle; InitPaymentCenterViewModel sets its target right
        // after.
        AllocPaymentItemListRoot((PaymentItemListRoot*)h);
        return h;
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    internal static unsafe void DestroyPaymentCenterViewModel(PaymentCenterViewModel* h)
    {

        PaymentItemCollection* tmp;
        // h's first int is the collection block made by InitPaymentCenterViewModel.
        tmp = (PaymentItemCollection*)*(int*)h;

        if (tmp != null)
        {
            // Frees the list handle and deletes the wrapper before the collection block itself is
            // deleted. The managed list is not emptied.
            DestroyPaymentItemCollection(tmp);
            delete(tmp);
        }
    }


    /// <param name="h">PaymentItemCollection*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeletePaymentItemCollection(PaymentItemCollection* h, uint p)
    {
        // Same bit 0 rule as the other Delete functions: the handle is always released, and h is
        // deleted only when p is odd.
        DestroyPaymentItemCollection(h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    /// <param name="value">int</param>
    internal static unsafe void SetTotalPaymentItems(PaymentCenterViewModel* h, int value)
    {
        // Passed as given; it does not come from GetPaymentItemCollectionCount.
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.TotalPaymentItems = (int)value;
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    /// <param name="displayText">char*</param>
    /// <param name="url">char*</param>
    internal static unsafe void SetOCDableLink(PaymentCenterViewModel* h, char* displayText, char* url)
    {
        // The display text is set before the URL. Each is copied from its own null-terminated
        // buffer.
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.OCDableLinkDisplayText = new string(displayText);
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.OCDableLinkURL = new string(url);
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    internal static unsafe void DoPaymentCenterViewRefresh(PaymentCenterViewModel* h)
    {
        // Asks the singleton to refresh its view; h is not read.
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.DoViewRefresh();
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentCenterBetaID(PaymentCenterViewModel* h, char* value)
    {
        // Copied into the singleton like the other string setters; h is not read.
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.BetaID = new string(value);
    }


    /// <param name="h">PaymentCenterViewModel*</param>
    /// <param name="fromEmail">char*</param>
    /// <param name="overdueSubText">char*</param>
    /// <param name="overdueTextBody">char*</param>
    /// <param name="almostDueSubText">char*</param>
    /// <param name="almostDueTextBody">char*</param>
    internal static unsafe void SetReminderEmailTexts(PaymentCenterViewModel* h, char* fromEmail, char* overdueSubText, char* overdueTextBody, char* almostDueSubText, char* almostDueTextBody)
    {
        // The five native texts map one-to-one, in argument order, onto the singleton's
        // properties. The almostDue arguments feed the AlmostOverdue properties.
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.EmailFrom = new string(fromEmail);
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.OverdueEmailSubject = new string(overdueSubText);
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.OverdueEmailText = new string(overdueTextBody);
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.AlmostOverdueEmailSubject = new string(almostDueSubText);
        PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.AlmostOverdueEmailText = new string(almostDueTextBody);
    }


    /// <param name="h">PaymentCenterViewModelEventWrapper*</param>
    internal static unsafe void DestroyPaymentCenterViewModelEventWrapper(PaymentCenterViewModelEventWrapper* h)
    {
        ViewModelEventsWrapper* tmp;
        // h's first int is the events wrapper. A null wrapper means nothing is freed or deleted.
        tmp = (ViewModelEventsWrapper*)*(int*)h;

        if (tmp != null)
        {
            // Handle first, then wrapper memory, as in the other destroy functions.
            FreeViewModelEventsRoot((ViewModelEventsRoot*)tmp);
            delete(tmp);
        }
    }


    /// <param name="h">ViewModelEventsWrapper*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeleteViewModelEventsWrapper(ViewModelEventsWrapper* h, uint p)
    {
        // Bit 0 of p selects whether h is deleted after the events handle is freed.
        FreeViewModelEventsRoot((ViewModelEventsRoot*)h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">ViewModelEventsWrapper*</param>
    internal static unsafe void DestroyViewModelEventsWrapper(ViewModelEventsWrapper* h)
    {
        // Frees only the events handle.
        FreeViewModelEventsRoot((ViewModelEventsRoot*)h);
    }


    /// <param name="h">PaymentItemListRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe PaymentItemListRoot* AllocPaymentItemListRoot(PaymentItemListRoot* h)
    {
        // Empty list handle; SetPaymentItemListRootTarget fills it in.
        IntPtr p = (IntPtr)GCHandle.Alloc(null);
        *(int*)h = (int)p.ToPointer();
        return h;
    }


    /// <param name="h">PaymentItemListRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe void FreePaymentItemListRoot(PaymentItemListRoot* h)
    {
        // Zeroing the slot after Free marks the list root as released.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">PaymentItemListRoot*</param>
    /// <param name="t">IList of PaymentItem</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe PaymentItemListRoot* SetPaymentItemListRootTarget(PaymentItemListRoot* h, IList<PaymentCenter.ViewModel.PaymentItem> t)
    {
        // The list stays reachable through this handle until FreePaymentItemListRoot.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Target = t;
        return h;
    }


    /// <param name="h">ViewModelEventsRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe ViewModelEventsRoot* AllocViewModelEventsRoot(ViewModelEventsRoot* h)
    {
        // Empty handle for the events object; SetViewModelEventsRootTarget attaches it.
        IntPtr p = (IntPtr)GCHandle.Alloc(null);
        *(int*)h = (int)p.ToPointer();
        return h;
    }


    /// <param name="h">ViewModelEventsRoot*</param>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void FreeViewModelEventsRoot(ViewModelEventsRoot* h)
    {
        // Releases the events handle and clears the slot.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">ViewModelEventsRoot*</param>
    /// <param name="t">ViewModelEvents</param>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe ViewModelEventsRoot* SetViewModelEventsRootTarget(ViewModelEventsRoot* h, ViewModelEvents t)
    {
        // Changes the handle's target without changing the slot value native code holds.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Target = t;
        return h;
    }


    /// <param name="h">PaymentCenterWindow*</param>
    internal static unsafe HWND__* GetPaymentCenterWindowHandle(PaymentCenterWindow* h)
    {
        // Reads the first four bytes as the window handle directly, as GetMoneyBarWindowHandle
        // does.
        return (HWND__*)*(int*)h;
    }


    /// <param name="h">PaymentCenterWindow*</param>
    internal static unsafe PaymentCenterWindow* InitPaymentCenterWindow(PaymentCenterWindow* h)
    {
        // Returns h unchanged; nothing is written.
        return h;
    }


    /// <param name="isRunning">bool</param>
    internal static void SetPaymentCenterRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
    {
        // Shares the flag with PaymentCenterWndProc, which clears it on WM_DESTROY.
        paymentCenterRunning = isRunning;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPaymentCenterRunning()
    {
        // Reports the flag last written by SetPaymentCenterRunning or the window procedure.
        return paymentCenterRunning;
    }

    /// <summary>
    /// Handles only two cases: window destruction and the registered id message. Every other
    /// message passes through with handled untouched.
    /// </summary>
    internal static IntPtr PaymentCenterWndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if (msg == 2) //WM_DESTROY
        {
            // State is saved before the flag is cleared, so IsPaymentCenterRunning still reports
            // true while SaveRPTState runs.
            SaveRPTState();
            paymentCenterRunning = false;
        }
        else
        {
            // The message id is fetched lazily and cached in hapIdMessage. If
            // GetWindowsHapIdMessage returns 0, the lookup repeats on the next message.
            if (hapIdMessage == 0)
            {
                hapIdMessage = GetWindowsHapIdMessage();
            }

            if (hapIdMessage == msg)
            {
                string hapIDStr = PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.getHapID();

                // A null or empty id copies nothing, leaving the buffer at lParam as the sender
                // left it.
                if (hapIDStr != null && hapIDStr.Length > 0)
                {
                    // Copies Length UTF-16 characters to the address in lParam with no terminating
                    // null. A 12-character id writes 24 bytes, so the sender's buffer must hold at
                    // least that much and be zeroed if it needs a terminator.
                    Marshal.Copy(hapIDStr.ToCharArray(), 0, lParam, hapIDStr.Length);
                }
            }
        }

        // Returns zero for every message.
        return IntPtr.Zero;
    }


    internal static void SavePaymentCenterState()
    {
        // Performs the same save as the WM_DESTROY path but leaves paymentCenterRunning as it is.
        SaveRPTState();
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="pItem">PaymentItemWrapper*</param>
    internal static unsafe PaymentItem* InitPaymentItem(PaymentItem* h, PaymentItemWrapper* pItem)
    {
        *(int*)h = (int)pItem;
        // Takes over the wrapper pointer without allocating anything. DestroyPaymentItem later
        // frees both its handle and its memory.
        return h;
    }


    /// <param name="h">PaymentItem*</param>
    internal static unsafe void DestroyPaymentItem(PaymentItem* h)
    {
        PaymentItemWrapper* tmp;
        // h's first int is the item wrapper; null means there is nothing to clean up.
        tmp = (PaymentItemWrapper*)*(int*)h;

        if (tmp != null)
        {
            // The handle is freed before the wrapper memory that stores it is deleted.
            FreePaymentItemRoot((PaymentItemRoot*)tmp);
            delete(tmp);
        }
    }


    /// <param name="h">PaymentItemWrapper*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeletePaymentItemWrapper(PaymentItemWrapper* h, uint p)
    {
        // Bit 0 of p decides whether h is deleted after the item handle is freed.
        FreePaymentItemRoot((PaymentItemRoot*)h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">PaymentItemWrapper*</param>
    internal static unsafe void DestroyPaymentItemWrapper(PaymentItemWrapper* h)
    {
        // Frees only the item handle; the memory remains with the caller.
        FreePaymentItemRoot((PaymentItemRoot*)h);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemTitle(PaymentItem* h, char* value)
    {
        // Each item setter unwraps h twice, as the transaction accessors do, and overwrites one
        // property of the shared PaymentItem.
        GetPaymentItem((PaymentItemRoot*)*(int*)h).Title = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemGroupTitle(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).GroupTitle = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemSubGroupTitle(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).SubGroupTitle = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemName(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).Name = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemPhone(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).Phone = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemEmail(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).Email = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemTotalAmount(PaymentItem* h, char* value)
    {
        // The amount stays text; it is not parsed as a number here.
        GetPaymentItem((PaymentItemRoot*)*(int*)h).TotalAmount = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">int</param>
    internal static unsafe void SetPaymentItemCustRecNum(PaymentItem* h, int value)
    {
        // Widened from int to long. Values stored this way read back unchanged through
        // GetPaymentItemCustRecNum.
        GetPaymentItem((PaymentItemRoot*)*(int*)h).CustRecNum = (long)value;
    }


    /// <param name="h">PaymentItem*</param>
    internal static unsafe int GetPaymentItemCustRecNum(PaymentItem* h)
    {
        // Narrows the stored long back to int for the native caller.
        return (int)GetPaymentItem((PaymentItemRoot*)*(int*)h).CustRecNum;
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="value">char*</param>
    internal static unsafe void SetPaymentItemTxnNotes(PaymentItem* h, char* value)
    {
        GetPaymentItem((PaymentItemRoot*)*(int*)h).TxnNotes = new string(value);
    }


    /// <param name="h">PaymentItem*</param>
    /// <param name="id">char*</param>
    /// <param name="txnType">char*</param>
    /// <param name="createDate">char*</param>
    /// <param name="dueDate">char*</param>
    /// <param name="aging">char*</param>
    /// <param name="openBalance">char*</param>
    /// <param name="strNumber">char*</param>
    internal static unsafe void AddPaymentItemInvoice(PaymentItem* h, char* id, char* txnType, char* createDate, char* dueDate, char* aging, char* openBalance, char* strNumber)
    {
        // All seven values are passed as strings, in this order, to AddInvoiceItem. Dates and the
        // open balance are not parsed here.
        GetPaymentItem((PaymentItemRoot*)*(int*)h).AddInvoiceItem(new string(id), new string(txnType), new string(createDate), new string(dueDate), new string(aging), new string(openBalance), new string(strNumber));
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">PaymentItem*</param>
    /// <param name="recNumStr">char*</param>
    internal static unsafe bool PaymentItemContainsInvoice(PaymentItem* h, char* recNumStr)
    {
        // The record number is matched as a string, not as a number.
        return GetPaymentItem((PaymentItemRoot*)*(int*)h).DoesContainInvoiceItemByRecNum(new string(recNumStr));
    }


    /// <param name="h">PaymentItemRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe PaymentItemRoot* AllocPaymentItemRoot(PaymentItemRoot* h)
    {
        // Empty item handle; SetPaymentItemRootTarget attaches the PaymentItem.
        IntPtr p = (IntPtr)GCHandle.Alloc(null);
        *(int*)h = (int)p.ToPointer();
        return h;
    }


    /// <param name="h">PaymentItemRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe void FreePaymentItemRoot(PaymentItemRoot* h)
    {
        // Frees the item handle and zeroes the slot.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">PaymentItemRoot*</param>
    /// <param name="t">PaymentItem</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe PaymentItemRoot* SetPaymentItemRootTarget(PaymentItemRoot* h, PaymentCenter.ViewModel.PaymentItem t)
    {
        // Changes the handle's target in place; the slot value stays the same.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        tmp.Target = t;
        return h;
    }


    /// <param name="h">PaymentItemRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe PaymentCenter.ViewModel.PaymentItem GetPaymentItem(PaymentItemRoot* h)
    {
        // Throws InvalidCastException for a target of the wrong type, and returns null if no
        // target is set.
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        return (PaymentCenter.ViewModel.PaymentItem)tmp.Target;
    }


    /// <param name="h">PaymentItemCollection*</param>
    internal static unsafe void DestroyPaymentItemCollection(PaymentItemCollection* h)
    {
        PaymentItemCollectionWrapper* tmp;
        // h's first int is the collection wrapper; zero means it was never set.
        tmp = (PaymentItemCollectionWrapper*)*(int*)h;

        if (tmp != null)
        {
            // Frees the list handle before deleting the wrapper that holds it. The list itself is
            // untouched.
            FreePaymentItemListRoot((PaymentItemListRoot*)tmp);
            delete(tmp);
        }
    }


    /// <param name="h">PaymentItemCollectionWrapper*</param>
    /// <param name="p">unsigned int</param>
    internal static unsafe void* DeletePaymentItemCollectionWrapper(PaymentItemCollectionWrapper* h, uint p)
    {
        // Same bit 0 convention as the other Delete functions.
        FreePaymentItemListRoot((PaymentItemListRoot*)h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }
        return h;
    }


    /// <param name="h">PaymentItemCollectionWrapper*</param>
    internal static unsafe void DestroyPaymentItemCollectionWrapper(PaymentItemCollectionWrapper* h)
    {
        // Frees only the list handle.
        FreePaymentItemListRoot((PaymentItemListRoot*)h);
    }


    /// <param name="h">PaymentItemCollection*</param>
    /// <param name="pItem">PaymentItem*</param>
    internal static unsafe void AddPaymentItemToCollection(PaymentItemCollection* h, PaymentItem* pItem)
    {
        PaymentItemWrapper* tmp;
        tmp = (PaymentItemWrapper*)*(int*)pItem;

        // Adds the item object held by pItem's handle to the list held by h's handle, which is the
        // singleton's PaymentItems list when built by InitPaymentCenterViewModel.
        GetPaymentItemList((PaymentItemListRoot*)*(int*)h).Add(GetWrappedPaymentItem((PaymentItemRoot*)tmp));
    }


    /// <param name="h">PaymentItemCollection*</param>
    /// <param name="pItem">PaymentItem*</param>
    internal static unsafe void RemovePaymentItemFromCollection(PaymentItemCollection* h, PaymentItem* pItem)
    {
        PaymentItemWrapper* tmp;
        tmp = (PaymentItemWrapper*)*(int*)pItem;

        // IList.Remove removes the first equal item and returns whether one was found. That result
        // is dropped, so removing an absent item makes no change.
        GetPaymentItemList((PaymentItemListRoot*)*(int*)h).Remove(GetWrappedPaymentItem((PaymentItemRoot*)tmp));
    }


    /// <param name="h">PaymentItemCollection*</param>
    /// <param name="index">int</param>
    internal static unsafe void RemovePaymentItemAt(PaymentItemCollection* h, int index)
    {
        // Out-of-range indexes are ignored instead of throwing. With 3 items, index 3 or -1 does
        // nothing, while index 2 removes the last item.
        if (index >= 0 && index < GetPaymentItemList((PaymentItemListRoot*)*(int*)h).Count)
        {
            GetPaymentItemList((PaymentItemListRoot*)*(int*)h).RemoveAt(index);
        }
    }


    /// <param name="h">PaymentItemCollection*</param>
    internal static unsafe int GetPaymentItemCollectionCount(PaymentItemCollection* h)
    {
        // Count of the managed list, read fresh on each call.
        return GetPaymentItemList((PaymentItemListRoot*)*(int*)h).Count;
    }


    /// <param name="h">PaymentItemRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe PaymentCenter.ViewModel.PaymentItem GetWrappedPaymentItem(PaymentItemRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // Does the same lookup as GetPaymentItem; callers reach it with a wrapper pointer cast to
        // a root.
        return (PaymentCenter.ViewModel.PaymentItem)tmp.Target;
    }


    /// <param name="h">PaymentItemListRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe IList<PaymentCenter.ViewModel.PaymentItem> GetPaymentItemList(PaymentItemListRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // The cast throws if the target is not an IList of PaymentItem, and returns null if no
        // target is set.
        return (IList<PaymentCenter.ViewModel.PaymentItem>)tmp.Target;
    }


    /// <param name="h">PaymentCenterViewModelRoot*</param>
    /// <param name="t">PaymentCenterViewModel</param>
    internal static unsafe PaymentCenterViewModelRoot* AllocPaymentCenterViewModelRoot(PaymentCenterViewModelRoot* h, PaymentCenter.ViewModel.PaymentCenterViewModel t)
    {
        // Unlike the other Alloc functions, this one sets the target at allocation, so no separate
        // Set call is needed.
        IntPtr p = (IntPtr)GCHandle.Alloc(t);
        *(int*)h = (int)p.ToPointer();
        return h;
    }


    /// <param name="h">PaymentCenterViewModelRoot*</param>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe void FreePaymentCenterViewModelRoot(PaymentCenterViewModelRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // Releases the view model handle and zeroes the slot.
        tmp.Free();
        *(int*)h = 0;
    }


    /// <param name="h">PaymentCenterViewModelRoot*</param>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe PaymentCenter.ViewModel.PaymentCenterViewModel GetPaymentCenterViewModel(PaymentCenterViewModelRoot* h)
    {
        IntPtr p = new IntPtr(*(int*)h);
        GCHandle tmp = (GCHandle)p;
        // Returns the view model attached at allocation, or null after the target is cleared.
        return (PaymentCenter.ViewModel.PaymentCenterViewModel)tmp.Target;
    }

    /// <param name="h">QBCalendarViewModel*</param>
    internal static unsafe QBCalendarViewModel* InitCalendarViewModel(QBCalendarViewModel* h)
    {
        // The calendar functions below use CalendarViewModel.Instance directly, so init and
        // destroy keep no state in h.
        return h;
    }


    /// <param name="h">QBCalendarViewModel*</param>
    internal static unsafe void DestroyCalendarViewModel(QBCalendarViewModel* h)
    {

    }


    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="pQBTransaction">QBTransaction*</param>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddEnteredTxn(QBCalendarViewModel* h, QBTransaction* pQBTransaction)
    {
        bool ret = false;

        // With no calendar view model, returns false without reading pQBTransaction. Otherwise, it
        // returns the view model's own result.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance != null)
        {
            QBTransactionWrapper* tmp;
            tmp = (QBTransactionWrapper*)*(int*)pQBTransaction;
            // bjl receives the transaction's wrapper pointer cast to its root.
            ret = QBCalendar.ViewModel.CalendarViewModel.Instance.AddEnteredTxn(bjl((QBTransactionRoot*)tmp));
        }
        return ret;
    }


    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="pQBTransaction">QBTransaction*</param>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddDueTxn(QBCalendarViewModel* h, QBTransaction* pQBTransaction)
    {
        bool ret = false;

        // Same null guard as AddEnteredTxn; the result comes from the view model's AddDueTxn.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance != null)
        {
            QBTransactionWrapper* tmp;
            tmp = (QBTransactionWrapper*)*(int*)pQBTransaction;
            ret = QBCalendar.ViewModel.CalendarViewModel.Instance.AddDueTxn(bjl((QBTransactionRoot*)tmp));
        }
        return ret;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    internal static unsafe bool RaiseLoadCalendarDataCompleted(QBCalendarViewModel* h)
    {
        // false tells the native caller that no calendar view model exists. true only means the
        // call was forwarded.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        QBCalendar.ViewModel.CalendarViewModel.Instance.RaiseLoadCalendarDataCompleted();
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="month">char*</param>
    internal static unsafe bool RaiseLoadCalendarDataDuringNavigateCompleted(QBCalendarViewModel* h, char* month)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        // The month text is passed as given, without parsing.
        QBCalendar.ViewModel.CalendarViewModel.Instance.RaiseLoadCalendarDataDuringNavigateCompleted(new string(month));
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="sMonth">char*</param>
    /// <param name="eMonth">char*</param>
    internal static unsafe bool RaiseLoadCalendarDataForMonthsDuringNavigateCompleted(QBCalendarViewModel* h, char* sMonth, char* eMonth)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        // Start and end month strings are passed in that order.
        QBCalendar.ViewModel.CalendarViewModel.Instance.RaiseLoadCalendarDataForMonthsDuringNavigateCompleted(new string(sMonth), new string(eMonth));
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="pQBTransaction">QBTransaction*</param>
    internal static unsafe bool NotifyTransactionAdded(QBCalendarViewModel* h, QBTransaction* pQBTransaction)
    {
        // Returns before reading the transaction when there is no calendar view model.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        QBTransactionWrapper* tmp;
        tmp = (QBTransactionWrapper*)*(int*)pQBTransaction;

        // Returns true once forwarded, whatever the view model does with the transaction.
        QBCalendar.ViewModel.CalendarViewModel.Instance.NotifyTransactionAdded(bjl((QBTransactionRoot*)tmp));
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="pQBTransaction">QBTransaction*</param>
    internal static unsafe bool NotifyTransactionModified(QBCalendarViewModel* h, QBTransaction* pQBTransaction)
    {
        // Same guard and forwarding pattern as NotifyTransactionAdded.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        QBTransactionWrapper* tmp;
        tmp = (QBTransactionWrapper*)*(int*)pQBTransaction;

        QBCalendar.ViewModel.CalendarViewModel.Instance.NotifyTransactionModified(bjl((QBTransactionRoot*)tmp));
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="pQBTransaction">QBTransaction*</param>
    internal static unsafe bool NotifyTransactionDeleted(QBCalendarViewModel* h, QBTransaction* pQBTransaction)
    {
        // Same guard as the other notify functions; pQBTransaction is not read if it fails.
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        QBTransactionWrapper* tmp;
        tmp = (QBTransactionWrapper*)*(int*)pQBTransaction;

        QBCalendar.ViewModel.CalendarViewModel.Instance.NotifyTransactionDeleted(bjl((QBTransactionRoot*)tmp));
        return true;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    /// <param name="h">QBCalendarViewModel*</param>
    /// <param name="date">char*</param>
    internal static unsafe bool SetCalenderSystemDate(QBCalendarViewModel* h, char* date)
    {
        if (QBCalendar.ViewModel.CalendarViewModel.Instance == null)
        {
            return false;
        }

        // Unlike the Raise and Notify functions, returns the view model's own result instead of a
        // fixed true.
        return QBCalendar.ViewModel.CalendarViewModel.Instance.SetCalenderSystemDate(new string(date));
    }
}
