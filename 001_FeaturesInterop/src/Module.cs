/*
 * Lets native-style handle structs reach managed objects, and routes a few window messages and
 * lead-data requests to managed services. Each handle struct keeps a 32-bit slot at its start that
 * holds a wrapper pointer. Each wrapper in turn starts with a 32-bit slot holding a GCHandle
 * value. The *Root_Construct, *Root_Assign, *Root_Get and *Root_Destruct helpers allocate,
 * retarget, read and free those handles. Handle-level Construct, Destruct and setter methods chain
 * through the two slots to reach the managed lead, converted-lead, customer-argument, shortcut,
 * transaction and account-detail objects. The lifecycle order is construct the root, assign its
 * target, use it, then destruct it exactly once.
 */
using LeadCenter.ViewModel;
using LeadCenter.Interfaces;
using LeadCenter.Model;
using LeadCenter.Commands;

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security;

using System.Runtime.InteropServices;

#pragma warning disable 1591

internal partial class Module1
{
/// <summary>
/// These empty structs are used only as pointer types; the methods below read and write their
/// memory as raw Int32 slots and never touch any declared field.
/// </summary>
public struct LeadItem
{
}

public struct LeadItemWrapper
{
}

public struct LeadItemCollectionWrapper
{
}

public struct ConvertedLeadModel
{
}

public struct ConvertedLeadItemWrapper
{
}

public struct ConvertCustomerCommandEventArgs
{
}

public struct ConvertCustomerCommandEventArgsWrapper
{
}

public struct LeadItemCollection
{
}

public struct LeadRepository
{
}
}

#region FeaturesBridge from LeadWindow

internal unsafe partial class Module1
{
    /// <summary>
    /// Reports the static open flag; LeadWindowProc clears it when message 2 arrives, so after that
    /// message this returns false.
    /// </summary>
    static internal bool IsLeadWindowOpen()
    {
        return leadWindowOpen;
    }

    /// <summary>
    /// Handles messages for the lead window. It always returns IntPtr.Zero and never sets handled,
    /// so the caller's own handling goes on for every message, including the ones acted on here.
    /// </summary>
    static internal IntPtr LeadWindowProc(
        IntPtr hwnd,
        int msg,
        IntPtr wParam,
        IntPtr lParam,
        ref bool handled)
    {
        switch (msg)
        {
            // Message 2 saves the report state first, then clears the open flag, then calls
            // ReleaseLock, so the save always runs before the lock is released.
            case 2:
                SaveLeadRPTState();
                leadWindowOpen = false;
                ReleaseLock();
                break;

            // Messages 260 and 7 take the same action of asking the lead view model to move focus
            // to its parent.
            case 260:
                LeadCenter.ViewModel.LeadCenterViewModel.Instance.RaiseSetFocusOnParent();
                break;

            case 7:
                LeadCenter.ViewModel.LeadCenterViewModel.Instance.RaiseSetFocusOnParent();
                break;

            // Messages 8 and 262 are listed only so they do nothing; because they leave the
            // default branch out, they are never compared against the registered message id.
            case 8:
                break;

            case 262:
                break;

            default:
                // A cached value of 0 means the id has not been fetched yet. If
                // GetLeadWindowsHapIdMessage itself returns 0, the lookup is repeated on every
                // unlisted message.
                if (0 == leadWindowsHapIdMessage)
                {
                    leadWindowsHapIdMessage = GetLeadWindowsHapIdMessage();
                }

                // When a message matches the fetched id, the caller has passed a buffer in lParam
                // and expects the string from getHapID to be written into it.
                if (msg == leadWindowsHapIdMessage)
                {
                    String sGuid = LeadCenter.ViewModel.LeadCenterViewModel.Instance.getHapID();
                    // A null or empty string leaves the buffer untouched. Otherwise Marshal.Copy
                    // writes exactly Length UTF-16 chars with no terminator. For example, a
                    // 36-char string writes 72 bytes. The sender's buffer must already hold at
                    // least that much and be zeroed if it needs a terminator.
                    if (sGuid != null && sGuid.Length > 0)
                    {
                        Marshal.Copy(sGuid.ToCharArray(), 0, lParam, sGuid.Length);
                    }
                }

                break;
        }

        return IntPtr.Zero;
    }

    /// <summary>
    /// Public entry that runs the same report-state save that message 2 performs, without clearing
    /// the open flag or releasing the lock.
    /// </summary>
    static internal void SaveLeadState()
    {
        SaveLeadRPTState();
    }

    /// <summary>
    /// Message 16 closes the form through CloseQBForm. Every other message is ignored, and the
    /// result is always IntPtr.Zero with handled left unchanged.
    /// </summary>
    static internal IntPtr LeadFormWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if (msg == 16)
        {
            CloseQBForm();
        }
        return IntPtr.Zero;
    }

    /// <summary>
    /// Returns 0 when the factory gives no lead request; otherwise it returns that request's count
    /// unchanged.
    /// </summary>
    static internal int GetNumberOfLeads()
    {
        int iNumberOfLeads = 0;
        ILeadRequest leadRequest = LeadCenterFactory.GetLeadRequest();
        if (leadRequest != null)
        {
            iNumberOfLeads = leadRequest.GetNumberOfLeads();
        }
        return iNumberOfLeads;
    }

    /// <summary>
    /// Copies three values into the view model's settings object. Each char pointer is read as a
    /// null-terminated UTF-16 string into a new managed string. When GetSalesForce returns null,
    /// all three values are dropped without error.
    /// </summary>
    static internal void SetSalesforce(
        char* csButtonText,
        char* csButtonURL,
        bool bShowButton)
    {
        LeadCenter.ViewModel.Salesforce salesForce = LeadCenter.ViewModel.LeadCenterViewModel.GetSalesForce();
        if (salesForce != null)
        {
            salesForce.SfButtonText = new String(csButtonText);
            salesForce.SfButtonURL = new String(csButtonURL);
            salesForce.SfShowButton = bShowButton;
        }
    }

    /// <summary>
    /// Stores the wrapper's address as a 32-bit value in the handle's first slot and returns the
    /// same handle. Later calls pass the handle, read that slot back and treat the wrapper's own
    /// first slot as a LeadItemRoot.
    /// </summary>
    static internal LeadItem* LeadItem_Construct(
        LeadItem* hItem,
        LeadItemWrapper* pItem)
    {
        *(Int32*)hItem = (Int32)pItem;
        return hItem;
    }

    /// <summary>
    /// Reads the wrapper pointer out of the handle. A zero slot means nothing was attached and the
    /// call does nothing. Otherwise it frees the wrapper's GCHandle before deleting the wrapper
    /// memory, because the handle value lives inside that memory.
    /// </summary>
    static internal void LeadItem_Destruct(
        LeadItem* hItem)
    {
        LeadItemWrapper* hLeadItem = (LeadItemWrapper*)*(Int32*)hItem;
        if (null != hLeadItem)
        {
            LeadItemRoot_Destruct((LeadItemRoot*)hLeadItem);
            delete(hLeadItem);
        }
    }

    /// <summary>
    /// Frees the wrapper's GCHandle every time, but frees the wrapper memory only when bit 1 of
    /// dwFlags is set. With dwFlags 0 the wrapper memory stays allocated for its owner. With
    /// dwFlags 1 the returned pointer refers to freed memory and is only an echo of the argument.
    /// </summary>
    static internal void* LeadItemWrapper_Delete(
        LeadItemWrapper* hLeadItem,
        UInt32 dwFlags)
    {
        LeadItemRoot_Destruct((LeadItemRoot*)hLeadItem);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hLeadItem);
        }

        return hLeadItem;
    }

    /// <summary>
    /// Frees only the GCHandle inside the wrapper; the wrapper memory itself is left to whoever
    /// owns it.
    /// </summary>
    static internal void LeadItemWrapper_Destruct(LeadItemWrapper* hLeadItem)
    {
        LeadItemRoot_Destruct((LeadItemRoot*)hLeadItem);
    }

    /// <summary>
    /// Same slot layout as LeadItem_Construct: the handle's first 32 bits hold the converted-lead
    /// wrapper pointer, and the wrapper begins with a ConvertedLeadModelRoot.
    /// </summary>
    static internal ConvertedLeadModel* ConvertedLeadModel_Construct(
        ConvertedLeadModel* hClm,
        ConvertedLeadItemWrapper* pItem)
    {
        *(Int32*)hClm = (Int32)pItem;
        return hClm;
    }

    /// <summary>
    /// Frees the converted-lead GCHandle, then deletes the wrapper. A zero slot skips both steps.
    /// </summary>
    static internal void ConvertedLeadModel_Destruct(
        ConvertedLeadModel* hClm)
    {
        ConvertedLeadItemWrapper* hConvLeadItem = (ConvertedLeadItemWrapper*)*(Int32*)hClm;
        if (null != hConvLeadItem)
        {
            ConvertedLeadModelRoot_Destruct((ConvertedLeadModelRoot*)hConvLeadItem);
            delete(hConvLeadItem);
        }
    }

    /// <summary>
    /// Same flag rule as the lead wrapper: the GCHandle is always freed, and the memory is deleted
    /// only when bit 1 is set.
    /// </summary>
    static internal void* ConvertedLeadItemWrapper_Delete(
        ConvertedLeadItemWrapper* hCLeadItem,
        UInt32 dwFlags)
    {
        ConvertedLeadModelRoot_Destruct((ConvertedLeadModelRoot*)hCLeadItem);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hCLeadItem);
        }

        return hCLeadItem;
    }

    /// <summary>
    /// Releases the GCHandle only, leaving the wrapper memory allocated.
    /// </summary>
    static internal void ConvertedLeadItemWrapper_Destruct(
        ConvertedLeadItemWrapper* hConvLeadItem)
    {
        ConvertedLeadModelRoot_Destruct((ConvertedLeadModelRoot*)hConvLeadItem);
    }

    /// <summary>
    /// Attaches a customer-argument wrapper to its handle by writing the wrapper address into the
    /// handle's first 32-bit slot.
    /// </summary>
    static internal ConvertCustomerCommandEventArgs* ConvertCustomerArgs_Construct(
        ConvertCustomerCommandEventArgs* hCustomerArgs,
        ConvertCustomerCommandEventArgsWrapper* args)
    {
        *(Int32*)hCustomerArgs = (Int32)args;
        return hCustomerArgs;
    }

    /// <summary>
    /// Frees the argument GCHandle and deletes the wrapper when the slot is non-zero; with a zero
    /// slot it does nothing.
    /// </summary>
    static internal void ConvertCustomerArgs_Destruct(
        ConvertCustomerCommandEventArgs* hCustomerArgs)
    {
        ConvertCustomerCommandEventArgsWrapper* hCustomerWrapperArgs = (ConvertCustomerCommandEventArgsWrapper*)*(Int32*)hCustomerArgs;
        if (null != hCustomerWrapperArgs)
        {
            ConvertCustomerArgsRoot_Destruct((ConvertCustomerArgsRoot*)hCustomerWrapperArgs);
            delete(hCustomerWrapperArgs);
        }
    }

    /// <summary>
    /// Always frees the argument GCHandle; it deletes the wrapper memory only if bit 1 of dwFlags
    /// is set.
    /// </summary>
    static internal void* ConvertCustomerArgsWrapper_Delete(
        ConvertCustomerCommandEventArgsWrapper* hCustomerWrapperArgs,
        UInt32 dwFlags)
    {
        ConvertCustomerArgsRoot_Destruct((ConvertCustomerArgsRoot*)hCustomerWrapperArgs);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hCustomerWrapperArgs);
        }

        return hCustomerWrapperArgs;
    }

    /// <summary>
    /// Frees the argument GCHandle but keeps the wrapper memory.
    /// </summary>
    static internal void ConvertCustomerArgsWrapper_Destruct(
        ConvertCustomerCommandEventArgsWrapper* hCustomerWrapperArgs)
    {
        ConvertCustomerArgsRoot_Destruct((ConvertCustomerArgsRoot*)hCustomerWrapperArgs);
    }

    /// <summary>
    /// Goes two hops, from the handle slot to the wrapper and from the wrapper's first slot to the
    /// GCHandle, then sets the managed event-args property. If no target was assigned, the Get
    /// returns null and this line throws NullReferenceException.
    /// </summary>
    static internal void ConvertCustomerArgs_SetCustomerRecNum(
        ConvertCustomerCommandEventArgs* hConvCustCmdEvtArgs,
        Int32 recNum)
    {
        ConvertCustomerArgsRoot_Get((ConvertCustomerArgsRoot*)*(Int32*)hConvCustCmdEvtArgs).CustomerRecNum = recNum;
    }

    /// <summary>
    /// Same two-hop lookup as the record-number setter, storing the error type on the managed args.
    /// </summary>
    static internal void ConvertCustomerArgs_SetErrorType(
        ConvertCustomerCommandEventArgs* hConvCustCmdEvtArgs,
        Int32 errorType)
    {
        ConvertCustomerArgsRoot_Get((ConvertCustomerArgsRoot*)*(Int32*)hConvCustCmdEvtArgs).ErrorType = errorType;
    }

    /// <summary>
    /// Copies the null-terminated native string into a new managed string before storing it, so the
    /// native buffer can be released afterwards.
    /// </summary>
    static internal void ConvertCustomerArgs_SetErrorParam(
        ConvertCustomerCommandEventArgs* hConvCustCmdEvtArgs,
        char* errorParam)
    {
        ConvertCustomerArgsRoot_Get((ConvertCustomerArgsRoot*)*(Int32*)hConvCustCmdEvtArgs).ErrorParam = new String(errorParam);
    }

    /// <summary>
    /// Reads Notes.Count through the two-hop lookup. The model must have a non-null Notes
    /// collection assigned, or the call throws.
    /// </summary>
    static internal Int32 ConvertedLeadModel_GetNotesCount(
        ConvertedLeadModel* hConvLeadItem)
    {
        return ConvertedLeadModelRoot_Get((ConvertedLeadModelRoot*)*(Int32*)hConvLeadItem).Notes.Count;
    }

    /// <summary>
    /// Allocates a GCHandle with no target and writes its integer value into the root's slot. The
    /// target is set later through LeadItemRoot_Assign, so a Get before that returns null.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    static internal LeadItemRoot* LeadItemRoot_Construct(LeadItemRoot* hReq)
    {
        GCHandle handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hReq = (Int32)param.ToPointer();
        return hReq;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot. Construct and Destruct must be paired once each:
    /// after this the slot holds 0, and converting 0 back to a GCHandle throws
    /// InvalidOperationException.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal void LeadItemRoot_Destruct(LeadItemRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle rather than allocating a new one, so the slot
    /// value stays the same and any copies of it keep working.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal LeadItemRoot* LeadItemRoot_Assign(LeadItemRoot* hReq, LeadCenter.ViewModel.LeadItem leadItem)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hReq);
        GCHandle h = (GCHandle)param;
        h.Target = leadItem;
        return hReq;
    }

    /// <summary>
    /// Allocates an empty GCHandle for a converted-lead root and stores its value in the slot,
    /// matching LeadItemRoot_Construct.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    static internal ConvertedLeadModelRoot* ConvertedLeadModelRoot_Construct(ConvertedLeadModelRoot* hNewLead)
    {
        var handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hNewLead = (Int32)param.ToPointer();
        return hNewLead;
    }

    /// <summary>
    /// Frees the converted-lead GCHandle and zeroes its slot; a second call on the same slot
    /// throws.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal void ConvertedLeadModelRoot_Destruct(ConvertedLeadModelRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Points the converted-lead handle at leadModel, keeping the slot value unchanged.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal ConvertedLeadModelRoot* ConvertedLeadModelRoot_Assign(ConvertedLeadModelRoot* hNewLead, LeadCenter.Model.ConvertedLeadModel leadModel)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hNewLead);
        GCHandle h = (GCHandle)param;
        h.Target = leadModel;
        return hNewLead;
    }

    /// <summary>
    /// Returns the handle's target cast to the converted-lead model type. The result is null if
    /// Assign never ran, and the cast throws if a different type was assigned.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeadCenter.Model.ConvertedLeadModel ConvertedLeadModelRoot_Get(ConvertedLeadModelRoot* hNewLead)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hNewLead);
        GCHandle h = (GCHandle)param;
        return (LeadCenter.Model.ConvertedLeadModel)h.Target;
    }

    /// <summary>
    /// Allocates an empty GCHandle for customer-argument data and records it in the slot.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    static internal ConvertCustomerArgsRoot* ConvertCustomerArgsRoot_Construct(ConvertCustomerArgsRoot* hCustomerArgs)
    {
        var handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hCustomerArgs = (Int32)param.ToPointer();
        return hCustomerArgs;
    }

    /// <summary>
    /// Frees the customer-argument GCHandle and zeroes the slot; the pairing rule of the other
    /// roots applies.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal void ConvertCustomerArgsRoot_Destruct(ConvertCustomerArgsRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Sets the customer-argument handle's target to t in place.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal ConvertCustomerArgsRoot* ConvertCustomerArgsRoot_Assign(ConvertCustomerArgsRoot* hCustomerArgs, LeadCenter.Commands.ConvertCustomerCommandEventArgs t)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hCustomerArgs);
        GCHandle h = (GCHandle)param;
        h.Target = t;
        return hCustomerArgs;
    }

    /// <summary>
    /// Returns the stored event args. The setters above depend on this returning a non-null object.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeadCenter.Commands.ConvertCustomerCommandEventArgs ConvertCustomerArgsRoot_Get(ConvertCustomerArgsRoot* hCustomerArgs)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hCustomerArgs);
        GCHandle h = (GCHandle)param;
        return (LeadCenter.Commands.ConvertCustomerCommandEventArgs)h.Target;
    }

    /// <summary>
    /// Frees the list GCHandle, then deletes the collection wrapper. A zero slot leaves both
    /// untouched, and the handle slot itself is not changed here.
    /// </summary>
    static internal void LeadItemCollection_Destruct(
        LeadItemCollection* hLeadItemCollection)
    {
        LeadItemCollectionWrapper* hLeadItemCollectionWrapper = (LeadItemCollectionWrapper*)*(Int32*)hLeadItemCollection;
        if (null != hLeadItemCollectionWrapper)
        {
            LeadItemListRoot_Destruct((LeadItemListRoot*)hLeadItemCollectionWrapper);
            delete(hLeadItemCollectionWrapper);
        }
    }

    /// <summary>
    /// Always frees the list handle; it deletes the wrapper only when bit 1 of dwFlags is set.
    /// </summary>
    static internal void* LeadItemCollectionWrapper_Delete(
        LeadItemCollectionWrapper* hLeadItemCollectionWrapper,
        UInt32 dwFlags)
    {
        LeadItemListRoot_Destruct((LeadItemListRoot*)hLeadItemCollectionWrapper);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hLeadItemCollectionWrapper);
        }

        return hLeadItemCollectionWrapper;
    }

    /// <summary>
    /// Frees only the list GCHandle held in the collection wrapper.
    /// </summary>
    static internal void LeadItemCollectionWrapper_Destruct(
        LeadItemCollectionWrapper* hLeadItemCollectionWrapper)
    {
        LeadItemListRoot_Destruct((LeadItemListRoot*)hLeadItemCollectionWrapper);
    }

    /// <summary>
    /// Resolves the item handle to its wrapper, reads the managed lead from the wrapper's root and
    /// appends it to the managed list. The same lead added twice appears twice, since the list is
    /// not checked first.
    /// </summary>
    static internal void LeadItemCollection_Add(
        LeadItemCollection* hLeadItemCollection,
        LeadItem* hLeadItem)
    {
        LeadItemWrapper* hLeadItemWrapper = (LeadItemWrapper*)*(Int32*)hLeadItem;
        LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).Add(LeadItemRoot_Get((LeadItemRoot*)hLeadItemWrapper));
    }

    /// <summary>
    /// Removes the lead resolved from the item handle. The bool from Remove is discarded, so the
    /// caller cannot tell whether the lead was present.
    /// </summary>
    static internal void LeadItemCollection_Remove(
        LeadItemCollection* hLeadItemCollection,
        LeadItem* hLeadItem)
    {
        LeadItemWrapper* hLeadItemWrapper = (LeadItemWrapper*)*(Int32*)hLeadItem;
        LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).Remove(LeadItemRoot_Get((LeadItemRoot*)hLeadItemWrapper));
    }

    static internal void LeadItemCollection_RemoveAt(
        LeadItemCollection* hLeadItemCollection,
        Int32 index)
    {
        // Out-of-range indexes are ignored rather than passed to RemoveAt. For example, with 3
        // items, index 3 or -1 does nothing, while index 2 removes the last item.
        if (index >= 0 && index < LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).Count)
        {
            LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).RemoveAt(index);
        }
    }

    /// <summary>
    /// Empties the managed list; the item handles that were added keep their own GCHandles and are
    /// not freed here.
    /// </summary>
    static internal void LeadItemCollection_Clear(
        LeadItemCollection* hLeadItemCollection)
    {
        LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).Clear();
    }

    /// <summary>
    /// Returns the list's current count, so it reflects every Add, Remove and Clear made through
    /// this handle.
    /// </summary>
    static internal Int32 LeadItemCollection_GetCount(
        LeadItemCollection* hLeadItemCollection)
    {
        return LeadItemListRoot_Get((LeadItemListRoot*)*(Int32*)hLeadItemCollection).Count;
    }

    /// <summary>
    /// Casts the handle's target to IList of leads. Any list type that implements that interface
    /// works, and a null target is returned as null.
    /// </summary>
    [SecuritySafeCritical]
    static internal IList<LeadCenter.ViewModel.LeadItem> LeadItemListRoot_Get(LeadItemListRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        return (System.Collections.Generic.IList<LeadCenter.ViewModel.LeadItem>)h.Target;
    }

    /// <summary>
    /// Returns the lead held by an item root, or null if nothing was assigned.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeadCenter.ViewModel.LeadItem LeadItemRoot_Get(LeadItemRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        return (LeadCenter.ViewModel.LeadItem)h.Target;
    }

    /// <summary>
    /// Unlike the other roots, this allocates the GCHandle already pointing at t, so no separate
    /// Assign step is needed before LeadRepositoryRoot_Get.
    /// </summary>
    static internal LeadRepositoryRoot* LeadRepositoryRoot_Construct(
        LeadRepositoryRoot* hLeadRepositoryWrapper,
        LeadCenter.Model.LeadRepository t)
    {
        IntPtr param = (IntPtr)GCHandle.Alloc(t);
        *(Int32*)hLeadRepositoryWrapper = (Int32)param.ToPointer();
        return hLeadRepositoryWrapper;
    }

    /// <summary>
    /// Frees the repository GCHandle and zeroes the slot, so the repository object is no longer
    /// kept alive through this root.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal void LeadRepositoryRoot_Destruct(LeadRepositoryRoot* hLeadRepositoryWrapper)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hLeadRepositoryWrapper);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)hLeadRepositoryWrapper = 0;
    }

    /// <summary>
    /// Returns the repository captured at construction, cast back to its model type.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeadCenter.Model.LeadRepository LeadRepositoryRoot_Get(LeadRepositoryRoot* hLeadRepositoryWrapper)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hLeadRepositoryWrapper);
        GCHandle h = (GCHandle)param;
        return (LeadCenter.Model.LeadRepository)h.Target;
    }

    /// <summary>
    /// Deletes the static handler and nulls the field, so a second call finds null and does
    /// nothing.
    /// </summary>
    static internal void ReleaseLeadItemCommandHandler()
    {
        if (null != leadItemCommandHandler)
        {
            delete(leadItemCommandHandler);
            leadItemCommandHandler = null;
        }
    }

    /// <summary>
    /// Returns the static handler pointer, which is null before it is set or after
    /// ReleaseLeadItemCommandHandler.
    /// </summary>
    static internal LeadItemCommandHandler* GetLeadItemCommandHandler()
    {
        return leadItemCommandHandler;
    }

    static internal LeadItemCommandHandler* LeadItemCommandHandler_Assign(
        LeadItemCommandHandler* phLeadItemHandler,
        LeadItemCommandHandler* pHandler)
    {
        return phLeadItemHandler;
    }

    /// <summary>
    /// Treats the repository handle's first 32-bit slot as the address of its lead collection. This
    /// matches LeadRepository_Construct, which builds the handle with the view-model layout.
    /// </summary>
    static internal LeadItemCollection* LeadRepository_GetLeadItems(LeadRepository* handle)
    {
        return (LeadItemCollection*)*(Int32*)handle;
    }

    static internal LeadRepository* LeadRepository_Construct(LeadRepository* handle)
    {
        // Same layout as the lead view model: the slot holds the collection bound to the repository's leads.
        ConstructLeadCenterViewModel((LeadCenterViewModel*)handle);
        return handle;
    }

    /// <summary>
    /// Tears the handle down through the view-model destroy routine, mirroring how
    /// LeadRepository_Construct built it.
    /// </summary>
    static internal void LeadRepository_Destruct(LeadRepository* handle)
    {
        DestroyLeadCenterViewModel((LeadCenterViewModel*)handle);
    }

    /// <summary>
    /// Forwards the company-file-open event to the repository's shared instance.
    /// </summary>
    static internal void LeadRepository_CoFileOpened(LeadRepository* handle)
    {
        LeadCenter.Model.LeadRepository.Instance.CoFileOpened();
    }

    /// <summary>
    /// Forwards the close event through the static CoFileClosed on the repository type.
    /// </summary>
    static internal void LeadRepository_CoFileClosed(LeadRepository* handle)
    {
        LeadCenter.Model.LeadRepository.CoFileClosed();
    }

    /// <summary>
    /// verifyOnly true runs the verify pass and false runs the rebuild; either way the bool result
    /// comes straight from the lead request.
    /// </summary>
    static internal bool LeadRepository_VerifyOrRebuild(
        LeadRepository* handle,
        bool verifyOnly)
    {
        ILeadRequest leadRequest = LeadCenterFactory.GetLeadRequest();

        if (verifyOnly)
            return leadRequest.VerifyLeadData();

        return leadRequest.RebuildLeadData();
    }

    /// <summary>
    /// Looks up the lead id for a converted customer through a fresh factory request, passing the
    /// record number through unchanged.
    /// </summary>
    static internal Int32 LeadRepository_GetConvertedCustomerLeadID(
        LeadRepository* handle,
        Int32 customerRecNum)
    {
        return LeadCenterFactory.GetLeadRequest().GetConvertedCustomerLeadID(customerRecNum);
    }
}

partial struct LeadItemCommandHandler
{
}

internal partial struct LeadItemRoot
{

}

internal partial struct ConvertedLeadModelRoot
{

}

internal partial struct ConvertCustomerArgsRoot
{

}

internal partial struct LeadItemListRoot
{

}

internal partial struct LeadRepositoryRoot
{

}

#endregion





#region FeaturesBridge from LeftNavigationPane

partial struct QBShortCutsWrapper
{
}

partial struct LeftNavAccDetailWrapper
{
}

partial struct LNPQBTransactionWrapper
{
}

partial struct QBShortCuts
{
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Each GetWrapper method reinterprets a handle's first 32-bit slot as a pointer to its wrapper
    /// type without checking it, so a zeroed slot yields null.
    /// </summary>
    static internal QBShortCutsWrapper* QBShortCuts_GetWrapper(QBShortCuts* handle)
    {
        return (QBShortCutsWrapper*)*(Int32*)handle;
    }

    static internal LeftNavAccDetailWrapper* CLeftNavAccountDetails_GetWrapper(CLeftNavAccountDetails* handle)
    {
        return (LeftNavAccDetailWrapper*)*(Int32*)handle;
    }

    static internal LNPQBTransactionWrapper* LNPQBTransaction_GetWrapper(LNPQBTransaction* handle)
    {
        return (LNPQBTransactionWrapper*)*(Int32*)handle;
    }

    /// <summary>
    /// Records the shortcut wrapper's address in the handle's first slot; the wrapper begins with a
    /// ShortcutItemRoot.
    /// </summary>
    static internal QBShortCuts* QBShortCuts_Construct(
        QBShortCuts* hShortCuts,
        QBShortCutsWrapper* pItem)
    {
        *(Int32*)hShortCuts = (Int32)pItem;
        return hShortCuts;
    }

    /// <summary>
    /// Frees the shortcut GCHandle and deletes the wrapper when the slot is non-zero; the handle
    /// slot itself is left as is.
    /// </summary>
    static internal void QBShortCuts_Destruct(
        QBShortCuts* hShortCuts)
    {
        QBShortCutsWrapper* hShortCutsWrapper = (QBShortCutsWrapper*)*(Int32*)hShortCuts;
        if (null != hShortCutsWrapper)
        {
            ShortcutItemRoot_Destruct((ShortcutItemRoot*)hShortCutsWrapper);
            delete(hShortCutsWrapper);
        }
    }

    /// <summary>
    /// Frees the shortcut GCHandle, then deletes the wrapper only when bit 1 of dwFlags is set.
    /// </summary>
    static internal void* QBShortCutsWrapper_Delete(
        QBShortCutsWrapper* hShortCutsWrapper,
        UInt32 dwFlags)
    {
        ShortcutItemRoot_Destruct((ShortcutItemRoot*)hShortCutsWrapper);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hShortCutsWrapper);
        }

        return hShortCutsWrapper;
    }

    /// <summary>
    /// Frees only the shortcut GCHandle and leaves the wrapper memory to its owner.
    /// </summary>
    static internal void QBShortCutsWrapper_Destruct(QBShortCutsWrapper* hShortCutsWrapper)
    {
        ShortcutItemRoot_Destruct((ShortcutItemRoot*)hShortCutsWrapper);
    }

    /// <summary>
    /// The shortcut setters each copy a null-terminated native string into a new managed string and
    /// assign it to the item reached through the handle and wrapper slots.
    /// </summary>
    static internal void QBShortCuts_SetTitle(
        QBShortCuts* hShortCuts,
        char* title)
    {
        ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).Title = new String(title);
    }

    static internal void QBShortCuts_SetCommand(
        QBShortCuts* hShortCuts,
        char* command)
    {
        ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).QbCommand = new String(command);
    }

    static internal void QBShortCuts_SetImage(
        QBShortCuts* hShortCuts,
        char* imgID)
    {
        ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).Image = new String(imgID);
    }

    /// <summary>
    /// Stores the integer as given. QBShortCuts_GetBatchCommand reads the same property back, cast
    /// to Int32.
    /// </summary>
    static internal void QBShortCuts_SetBatchCommand(
        QBShortCuts* hShortCuts,
        int batchCommand)
    {
        ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).BatchCommand = batchCommand;
    }

    static internal Int32 QBShortCuts_GetBatchCommand(
        QBShortCuts* hShortCuts)
    {
        return (Int32)ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).BatchCommand;
    }

    static internal void QBShortCuts_SetTooltip(
        QBShortCuts* hShortCuts,
        char* toolTip)
    {
        ShortcutItemRoot_Get((ShortcutItemRoot*)*(Int32*)hShortCuts).Tooltip = new String(toolTip);
    }

    /// <summary>
    /// Builds a transaction handle from 15 native strings. The slot is zeroed first, so a failed
    /// allocation leaves the caller with a zero slot rather than leftover bits. Validity is
    /// reported through ObjectConstructed instead of by throwing.
    /// </summary>
    static internal LNPQBTransaction* LNPQBTransaction_Construct(
        LNPQBTransaction* hLNPQBTrans,
        char* txnType,
        char* qbUniqueID,
        char* refNum,
        char* fullName,
        char* entityID,
        char* amount,
        char* balanceRemaining,
        char* txnDate,
        char* dueDate,
        char* contact,
        char* paid,
        char* memoString,
        char* qtyBuiltString,
        char* accountFrom,
        char* accountTo)
    {
        *(Int32*)hLNPQBTrans = 0;
        LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction qbTrans = new LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction();
        if (qbTrans != null)
        {
            // Allocates 4 bytes for the wrapper, exactly one Int32 slot, which is the room needed
            // for the transaction GCHandle value.
            LNPQBTransactionWrapper* pLNPQBTrans = (LNPQBTransactionWrapper*)@new(4u);
            bool constructed = false;
            // The constructed flag is set only after the construct step returns. If
            // LNPQBTransactionWrapper_Construct throws, the finally block deletes the half-built
            // wrapper and the exception goes on to the caller.
            try
            {
                if (pLNPQBTrans != null)
                {
                    pLNPQBTrans = LNPQBTransactionWrapper_Construct(pLNPQBTrans, qbTrans);
                }
                else
                {
                    pLNPQBTrans = null;
                }
                constructed = true;
            }
            finally
            {
                // Runs only on the exception path; when the allocation returned null, delete
                // receives null.
                if (!constructed)
                {
                    delete(pLNPQBTrans);
                }
            }

            *(Int32*)hLNPQBTrans = (Int32)pLNPQBTrans;
            // Set arguments only if QBTransaction object was created else set Invalid to true.
            if (pLNPQBTrans != null)
            {
                // All 15 pointers must be non-null for any field to be copied. If even one is
                // null, the transaction keeps none of the values and is marked not constructed.
                if (txnType != null && qbUniqueID != null && refNum != null && fullName != null && entityID != null
                    && amount != null && balanceRemaining != null && txnDate != null && dueDate != null && contact != null
                    && paid != null && memoString != null && qtyBuiltString != null && accountFrom != null && accountTo != null)
                {
                    // Each field is reached again through the handle slot, the wrapper and then
                    // the GCHandle. If the fifth assignment throws, for example, the first four
                    // values stay set and only ObjectConstructed is cleared.
                    try
                    {
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).TxnTypeStr = new String(txnType);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).QBUniqueID = new String(qbUniqueID);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).ReferenceNumber = new String(refNum);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).FullName = new String(fullName);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).EntityID = new String(entityID);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).Amount = new String(amount);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).BalanceRemaining = new String(balanceRemaining);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).TxnDateStr = new String(txnDate);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).DueDateStr = new String(dueDate);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).Contact = new String(contact);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).PaidStr = new String(paid);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).MemoString = new String(memoString);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).QtyBuiltString = new String(qtyBuiltString);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).AccountName = new String(accountFrom);
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).AccountTo = new String(accountTo);
                    }
                    catch (System.Exception)
                    {
                        // The exception is swallowed, so callers must check ObjectConstructed to
                        // tell a partly filled transaction from a complete one.
                        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)hLNPQBTrans).ObjectConstructed = false;
                    }
                }
                else
                {
                    // Casts the wrapper pointer straight to the root, which reaches the same
                    // GCHandle that the slot-based lookups above reach.
                    QBTransactionRoot_Get((QBTransactionRoot*)pLNPQBTrans).ObjectConstructed = false;
                }
            }
            else
            {
                // With no wrapper there is no handle, so the flag is cleared on the local object,
                // which nothing returned by this method refers to.
                qbTrans.ObjectConstructed = false;
            }
        }

        return hLNPQBTrans;
    }

    /// <summary>
    /// Attaches an existing transaction wrapper to the handle without creating or filling a
    /// transaction.
    /// </summary>
    static internal LNPQBTransaction* LNPQBTransaction_Construct(
        LNPQBTransaction* hLNPQBTrans,
        LNPQBTransactionWrapper* pLNPQBTransaction)
    {
        *(Int32*)hLNPQBTrans = (Int32)pLNPQBTransaction;
        return hLNPQBTrans;
    }

    /// <summary>
    /// Frees the transaction GCHandle and deletes the wrapper when the slot is non-zero.
    /// </summary>
    static internal void LNPQBTransaction_Destruct(
        LNPQBTransaction* hLNPQBTrans)
    {
        LNPQBTransactionWrapper* hLNPQBTranswarpper = (LNPQBTransactionWrapper*)*(Int32*)hLNPQBTrans;
        if (null != hLNPQBTranswarpper)
        {
            QBTransactionRoot_Destruct((QBTransactionRoot*)hLNPQBTranswarpper);
            delete(hLNPQBTranswarpper);
        }
    }

    /// <summary>
    /// Always frees the transaction GCHandle; it deletes the wrapper memory only if bit 1 of
    /// dwFlags is set.
    /// </summary>
    static internal void* LNPQBTransactionWrapper_Delete(
        LNPQBTransactionWrapper* hLNPQBTrans,
        UInt32 dwFlags)
    {
        QBTransactionRoot_Destruct((QBTransactionRoot*)hLNPQBTrans);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hLNPQBTrans);
        }

        return hLNPQBTrans;
    }

    /// <summary>
    /// Frees only the transaction GCHandle, keeping the wrapper memory.
    /// </summary>
    static internal void LNPQBTransactionWrapper_Destruct(
        LNPQBTransactionWrapper* hLNPQBTrans)
    {
        QBTransactionRoot_Destruct((QBTransactionRoot*)hLNPQBTrans);
    }

    /// <summary>
    /// Each transaction setter copies its native string into the managed transaction through the
    /// handle slot, the wrapper and the GCHandle. These setters can change single fields after
    /// construction.
    /// </summary>
    static internal void LNPQBTransaction_SetTxnTypeStr(
        LNPQBTransaction* value,
        char* TxnTypeStr)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).TxnTypeStr = new String(TxnTypeStr);
    }

    static internal void LNPQBTransaction_SetQBUniqueID(
        LNPQBTransaction* value,
        char* QBUniqueID)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).QBUniqueID = new String(QBUniqueID);
    }

    static internal void LNPQBTransaction_SetReferenceNumber(
        LNPQBTransaction* value,
        char* ReferenceNumber)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).ReferenceNumber = new String(ReferenceNumber);
    }

    static internal void LNPQBTransaction_SetFullName(
        LNPQBTransaction* value,
        char* FullName)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).FullName = new String(FullName);
    }

    static internal void LNPQBTransaction_SetEntityID(
        LNPQBTransaction* value,
        char* EntityID)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).EntityID = new String(EntityID);
    }

    /// <summary>
    /// Notes has a setter but is not among the fields the 15-argument constructor fills, so it
    /// stays at the model's default unless this is called.
    /// </summary>
    static internal void LNPQBTransaction_SetNotes(
        LNPQBTransaction* value,
        char* Notes)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).Notes = new String(Notes);
    }

    static internal void LNPQBTransaction_SetAmount(
        LNPQBTransaction* value,
        char* Amount)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).Amount = new String(Amount);
    }

    static internal void LNPQBTransaction_SetBalanceRemaining(
        LNPQBTransaction* value,
        char* BalanceRemaining)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).BalanceRemaining = new String(BalanceRemaining);
    }

    static internal void LNPQBTransaction_SetContact(
        LNPQBTransaction* value,
        char* Contact)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).Contact = new String(Contact);
    }

    static internal void LNPQBTransaction_SetTxnDateStr(
        LNPQBTransaction* value,
        char* TxnDateStr)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).TxnDateStr = new String(TxnDateStr);
    }

    static internal void LNPQBTransaction_SetDueDateStr(
        LNPQBTransaction* value,
        char* DueDateStr)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).DueDateStr = new String(DueDateStr);
    }

    static internal void LNPQBTransaction_SetPaidStr(
        LNPQBTransaction* value,
        char* PaidStr)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).PaidStr = new String(PaidStr);
    }

    static internal void LNPQBTransaction_SetMemoString(
        LNPQBTransaction* value,
        char* MemoString)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).MemoString = new String(MemoString);
    }

    static internal void LNPQBTransaction_SetQtyBuiltString(
        LNPQBTransaction* value,
        char* QtyBuiltString)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).QtyBuiltString = new String(QtyBuiltString);
    }

    static internal void LNPQBTransaction_SetAccountName(
        LNPQBTransaction* value,
        char* AccountName)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).AccountName = new String(AccountName);
    }

    static internal void LNPQBTransaction_SetAccountTo(
        LNPQBTransaction* value,
        char* AccountTo)
    {
        QBTransactionRoot_Get((QBTransactionRoot*)*(Int32*)value).AccountTo = new String(AccountTo);
    }

    /// <summary>
    /// Records the account-detail wrapper address in the handle's first slot; the wrapper begins
    /// with an AccountDetailsRoot.
    /// </summary>
    static internal CLeftNavAccountDetails* CLeftNavAccountDetails_Construct(
        CLeftNavAccountDetails* hLeftNavAccDetailsWrapper,
        LeftNavAccDetailWrapper* pLeftNavAccDetailsWrapper)
    {
        *(Int32*)hLeftNavAccDetailsWrapper = (Int32)pLeftNavAccDetailsWrapper;
        return hLeftNavAccDetailsWrapper;
    }

    /// <summary>
    /// The account-detail setters each copy a null-terminated native string into the managed
    /// account-details object reached through the two slots.
    /// </summary>
    static internal void CLeftNavAccountDetails_SetAccountID(
        CLeftNavAccountDetails* value,
        char* AccountID)
    {
        AccountDetailsRoot_Get((AccountDetailsRoot*)*(Int32*)value).AccountID = new String(AccountID);
    }

    static internal void CLeftNavAccountDetails_SetAccountNumber(
        CLeftNavAccountDetails* value,
        char* AccountNumber)
    {
        AccountDetailsRoot_Get((AccountDetailsRoot*)*(Int32*)value).AccountNumber = new String(AccountNumber);
    }

    static internal void CLeftNavAccountDetails_SetAccountName(
        CLeftNavAccountDetails* value,
        char* AccountName)
    {
        AccountDetailsRoot_Get((AccountDetailsRoot*)*(Int32*)value).AccountName = new String(AccountName);
    }

    static internal void CLeftNavAccountDetails_SetAccountType(
        CLeftNavAccountDetails* value,
        char* AccountType)
    {
        AccountDetailsRoot_Get((AccountDetailsRoot*)*(Int32*)value).AccountType = new String(AccountType);
    }

    static internal void CLeftNavAccountDetails_SetAccountBalance(
        CLeftNavAccountDetails* value,
        char* AccountBalance)
    {
        AccountDetailsRoot_Get((AccountDetailsRoot*)*(Int32*)value).AccountBalance = new String(AccountBalance);
    }
}

partial struct LNPQBTransaction
{
}

partial struct CLeftNavAccountDetails
{
}

internal partial struct QBTransactionRoot
{

}

internal partial struct ShortcutItemRoot
{

}

internal partial struct AccountDetailsRoot
{

}

internal partial struct ShortcutItemListRoot
{

}

internal partial struct AccountDetailsListRoot
{

}

internal partial struct QBShortCutsCollectionWrapper
{

}

internal partial struct LeftNavAccDetailCollWrapper
{

}

partial struct QBShortCutsCollection
{

}

partial struct CLeftNavAccountDetailsColl
{

}

internal unsafe partial class Module1
{
    /// <summary>
    /// Allocates an empty transaction GCHandle and stores its value. The target must be assigned
    /// before QBTransactionRoot_Get can return an object.
    /// </summary>
    [DebuggerStepThrough, SecuritySafeCritical]
    static internal QBTransactionRoot* QBTransactionRoot_Construct(QBTransactionRoot* hTxn)
    {
        var handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hTxn = (Int32)param.ToPointer();
        return hTxn;
    }

    /// <summary>
    /// Frees the transaction GCHandle and zeroes the slot; it must run once per construct.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal void QBTransactionRoot_Destruct(QBTransactionRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Retargets the transaction handle to t without changing the slot value.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal QBTransactionRoot* QBTransactionRoot_Assign(QBTransactionRoot* hTxn, LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction t)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hTxn);
        GCHandle h = (GCHandle)param;
        h.Target = t;
        return hTxn;
    }

    /// <summary>
    /// Returns the transaction target. The constructor and the setters all read fields through this
    /// method.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction QBTransactionRoot_Get(QBTransactionRoot* hTxn)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hTxn);
        GCHandle h = (GCHandle)param;
        return (LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction)h.Target;
    }

    /// <summary>
    /// Allocates an empty shortcut GCHandle and records its integer value in the slot.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    static internal ShortcutItemRoot* ShortcutItemRoot_Construct(ShortcutItemRoot* hShortCutsWrapper)
    {
        var handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hShortCutsWrapper = (Int32)param.ToPointer();
        return hShortCutsWrapper;
    }

    /// <summary>
    /// Frees the shortcut GCHandle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal void ShortcutItemRoot_Destruct(ShortcutItemRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Points the shortcut handle at t while keeping the stored slot value.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal ShortcutItemRoot* ShortcutItemRoot_Assign(ShortcutItemRoot* hShortCutsWrapper, LeftNavigationPane.QBShortCuts.Model.ShortcutItem t)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hShortCutsWrapper);
        GCHandle h = (GCHandle)param;
        h.Target = t;
        return hShortCutsWrapper;
    }

    /// <summary>
    /// Returns the shortcut item the handle targets, or null when nothing was assigned.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeftNavigationPane.QBShortCuts.Model.ShortcutItem ShortcutItemRoot_Get(ShortcutItemRoot* hShortCutsWrapper)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hShortCutsWrapper);
        GCHandle h = (GCHandle)param;
        return (LeftNavigationPane.QBShortCuts.Model.ShortcutItem)h.Target;
    }

    /// <summary>
    /// Allocates an empty account-detail GCHandle and stores it in the slot.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    static internal AccountDetailsRoot* AccountDetailsRoot_Construct(AccountDetailsRoot* hCLeftNavAccountDetails_Wrapper)
    {
        var handle = GCHandle.Alloc(null);
        IntPtr param = (IntPtr)handle;
        *(Int32*)hCLeftNavAccountDetails_Wrapper = (Int32)param.ToPointer();
        return hCLeftNavAccountDetails_Wrapper;
    }

    /// <summary>
    /// Frees the account-detail GCHandle and zeroes its slot.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal void AccountDetailsRoot_Destruct(AccountDetailsRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Retargets the account-detail handle to t in place.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    static internal AccountDetailsRoot* AccountDetailsRoot_Assign(AccountDetailsRoot* hCLeftNavAccountDetails_Wrapper, LeftNavigationPane.Balances.Model.AccountDetails t)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hCLeftNavAccountDetails_Wrapper);
        GCHandle h = (GCHandle)param;
        h.Target = t;
        return hCLeftNavAccountDetails_Wrapper;
    }

    /// <summary>
    /// Returns the account-details target that the account-detail setters write through.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeftNavigationPane.Balances.Model.AccountDetails AccountDetailsRoot_Get(AccountDetailsRoot* hCLeftNavAccountDetails_Wrapper)
    {
        IntPtr param = new System.IntPtr(*(Int32*)hCLeftNavAccountDetails_Wrapper);
        GCHandle h = (GCHandle)param;
        return (LeftNavigationPane.Balances.Model.AccountDetails)h.Target;
    }

    /// <summary>
    /// Stores the shortcut-collection wrapper address in the handle's first slot.
    /// </summary>
    static internal QBShortCutsCollection* QBShortCutsCollection_Construct(
        QBShortCutsCollection* hQBShortCutsCollection,
        QBShortCutsCollectionWrapper* pWrapper)
    {
        *(Int32*)hQBShortCutsCollection = (Int32)pWrapper;
        return hQBShortCutsCollection;
    }

    /// <summary>
    /// Stores the account-detail collection wrapper address in the handle's first slot.
    /// </summary>
    static internal CLeftNavAccountDetailsColl* CLeftNavAccountDetailsColl_Construct(
        CLeftNavAccountDetailsColl* hCLeftNavAccountDetailsColl,
        LeftNavAccDetailCollWrapper* pWrapper)
    {
        *(Int32*)hCLeftNavAccountDetailsColl = (Int32)pWrapper;
        return hCLeftNavAccountDetailsColl;
    }

    /// <summary>
    /// Frees the list GCHandle, deletes the wrapper, then zeroes the handle slot, so a repeated
    /// call sees a null wrapper and does nothing.
    /// </summary>
    static internal void QBShortCutsCollection_Destruct(
        QBShortCutsCollection* hQBShortCutsCollection)
    {
        QBShortCutsCollectionWrapper* hQBShortCutsCollectionWrapper = (QBShortCutsCollectionWrapper*)*(Int32*)hQBShortCutsCollection;
        if (null != hQBShortCutsCollectionWrapper)
        {
            ShortcutItemListRoot_Destruct((ShortcutItemListRoot*)hQBShortCutsCollectionWrapper);
            delete(hQBShortCutsCollectionWrapper);
            *(Int32*)hQBShortCutsCollection = 0;
        }
    }

    /// <summary>
    /// Frees the shortcut list handle and deletes the wrapper memory only when bit 1 of dwFlags is
    /// set.
    /// </summary>
    static internal void* QBShortCutsCollectionWrapper_Delete(
        QBShortCutsCollectionWrapper* hQBShortCutsCollectionWrapper,
        UInt32 dwFlags)
    {
        ShortcutItemListRoot_Destruct((ShortcutItemListRoot*)hQBShortCutsCollectionWrapper);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hQBShortCutsCollectionWrapper);
        }

        return hQBShortCutsCollectionWrapper;
    }

    /// <summary>
    /// Frees only the shortcut list GCHandle.
    /// </summary>
    static internal void QBShortCutsCollectionWrapper_Destruct(
        QBShortCutsCollectionWrapper* hQBShortCutsCollectionWrapper)
    {
        ShortcutItemListRoot_Destruct((ShortcutItemListRoot*)hQBShortCutsCollectionWrapper);
    }    // Add an item to the collection

    /// <summary>
    /// Resolves the shortcut handle to its managed item and appends it. Adding the same item twice
    /// gives two entries, since the code does not check membership first.
    /// </summary>
    static internal void QBShortCutsCollection_Add(
        QBShortCutsCollection* hQBShortCutsCollection,
        QBShortCuts* hShortCuts)
    {
        QBShortCutsWrapper* hQBShortCutsWrapper = (QBShortCutsWrapper*)*(Int32*)hShortCuts;
        ShortcutItemListRoot_Get((ShortcutItemListRoot*)*(Int32*)hQBShortCutsCollection).Add(ShortcutItemRoot_GetItem((ShortcutItemRoot*)hQBShortCutsWrapper));
    }    // Determine whether or not the collection contains a specific value

    /// <summary>
    /// Contains uses the item type's equality, so the answer depends on how ShortcutItem compares,
    /// which is by reference unless that type overrides Equals.
    /// </summary>
    static internal Boolean QBShortCutsCollection_Contains(
        QBShortCutsCollection* hQBShortCutsCollection,
        QBShortCuts* hShortCuts)
    {
        QBShortCutsWrapper* hQBShortCutsWrapper = (QBShortCutsWrapper*)*(Int32*)hShortCuts;
        return ShortcutItemListRoot_Get((ShortcutItemListRoot*)*(Int32*)hQBShortCutsCollection).Contains(ShortcutItemRoot_GetItem((ShortcutItemRoot*)hQBShortCutsWrapper));
    }    // return size of the collection

    /// <summary>
    /// Returns the managed list's count after all adds through this handle.
    /// </summary>
    static internal Int32 QBShortCutsCollection_GetCount(
        QBShortCutsCollection* hQBShortCutsCollection)
    {
        return ShortcutItemListRoot_Get((ShortcutItemListRoot*)*(Int32*)hQBShortCutsCollection).Count;
    }    // Delete the collection

    /// <summary>
    /// Follows the same order as the shortcut collection: free the list handle, delete the wrapper,
    /// then zero the slot so a repeated call does nothing.
    /// </summary>
    static internal void CLeftNavAccountDetailsColl_Destruct(
        CLeftNavAccountDetailsColl* hCLeftNavAccountDetailsColl)
    {
        LeftNavAccDetailCollWrapper* hLeftNavAccDetailsCollWrapper = (LeftNavAccDetailCollWrapper*)*(Int32*)hCLeftNavAccountDetailsColl;
        if (null != hLeftNavAccDetailsCollWrapper)
        {
            AccountDetailsListRoot_Destruct((AccountDetailsListRoot*)hLeftNavAccDetailsCollWrapper);
            delete(hLeftNavAccDetailsCollWrapper);
            *(Int32*)hCLeftNavAccountDetailsColl = 0;
        }
    }    // Delete the collection

    /// <summary>
    /// Frees the account-detail list handle; it deletes the wrapper memory only if bit 1 of dwFlags
    /// is set.
    /// </summary>
    static internal void* LeftNavAccDetailCollWrapper_Delete(
        LeftNavAccDetailCollWrapper* hLeftNavAccDetailsCollWrapper,
        UInt32 dwFlags)
    {
        AccountDetailsListRoot_Destruct((AccountDetailsListRoot*)hLeftNavAccDetailsCollWrapper);
        if ((dwFlags & 1 /*cFinalizeDelete */ ) != 0)
        {
            delete(hLeftNavAccDetailsCollWrapper);
        }

        return hLeftNavAccDetailsCollWrapper;
    }    // Finalize the collection

    /// <summary>
    /// Frees only the account-detail list GCHandle.
    /// </summary>
    static internal void LeftNavAccDetailCollWrapper_Destruct(
        LeftNavAccDetailCollWrapper* hLeftNavAccDetailsCollWrapper)
    {
        AccountDetailsListRoot_Destruct((AccountDetailsListRoot*)hLeftNavAccDetailsCollWrapper);
    }    // Add an item to the collection

    /// <summary>
    /// Appends the account-details object resolved from the item handle, without checking whether
    /// it is already in the list.
    /// </summary>
    static internal void CLeftNavAccountDetailsColl_Add(
        CLeftNavAccountDetailsColl* hCLeftNavAccountDetailsColl,
        CLeftNavAccountDetails* hLeftNavAccountDetails)
    {
        LeftNavAccDetailWrapper* hLeftNavAccDetailsWrapper = (LeftNavAccDetailWrapper*)*(Int32*)hLeftNavAccountDetails;
        AccountDetailsListRoot_Get((AccountDetailsListRoot*)*(Int32*)hCLeftNavAccountDetailsColl).Add(AccountDetailsRoot_GetItem((AccountDetailsRoot*)hLeftNavAccDetailsWrapper));
    }    // Determine whether or not the collection contains a specific value

    /// <summary>
    /// Membership is decided by the account-details type's equality, by reference unless Equals is
    /// overridden.
    /// </summary>
    static internal Boolean CLeftNavAccountDetailsColl_Contains(
        CLeftNavAccountDetailsColl* hCLeftNavAccountDetailsColl,
        CLeftNavAccountDetails* hLeftNavAccountDetails)
    {
        LeftNavAccDetailWrapper* hLeftNavAccDetailsWrapper = (LeftNavAccDetailWrapper*)*(Int32*)hLeftNavAccountDetails;
        return AccountDetailsListRoot_Get((AccountDetailsListRoot*)*(Int32*)hCLeftNavAccountDetailsColl).Contains(AccountDetailsRoot_GetItem((AccountDetailsRoot*)hLeftNavAccDetailsWrapper));
    }    // return size of the collection

    /// <summary>
    /// Returns the count of the managed account-detail list.
    /// </summary>
    static internal Int32 CLeftNavAccountDetailsColl_GetCount(
        CLeftNavAccountDetailsColl* hCLeftNavAccountDetailsColl)
    {
        return AccountDetailsListRoot_Get((AccountDetailsListRoot*)*(Int32*)hCLeftNavAccountDetailsColl).Count;
    }    // converters for QBShortCuts Collection

    /// <summary>
    /// Frees the shortcut list GCHandle and zeroes the slot; calling it again on the same slot
    /// throws.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal void ShortcutItemListRoot_Destruct(ShortcutItemListRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Casts to the concrete List type, so the handle's target must be exactly a List of shortcut
    /// items, not just any IList.
    /// </summary>
    [SecuritySafeCritical]
    static internal List<LeftNavigationPane.QBShortCuts.Model.ShortcutItem> ShortcutItemListRoot_Get(ShortcutItemListRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        return (System.Collections.Generic.List<LeftNavigationPane.QBShortCuts.Model.ShortcutItem>)h.Target;
    }

    /// <summary>
    /// Reads the shortcut item from the handle; it gives the same result as ShortcutItemRoot_Get
    /// and is what the collection methods use.
    /// </summary>
    [SecuritySafeCritical]
    static internal LeftNavigationPane.QBShortCuts.Model.ShortcutItem ShortcutItemRoot_GetItem(ShortcutItemRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        return (LeftNavigationPane.QBShortCuts.Model.ShortcutItem)h.Target;
    }

    /// <summary>
    /// Frees the account-detail list GCHandle and zeroes its slot.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    static internal void AccountDetailsListRoot_Destruct(AccountDetailsListRoot* handle)
    {
        var param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        h.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Casts the target to the concrete List of account details; any other target type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    static internal List<LeftNavigationPane.Balances.Model.AccountDetails> AccountDetailsListRoot_Get(AccountDetailsListRoot* handle)
    {
        IntPtr param = new System.IntPtr(*(Int32*)handle);
        GCHandle h = (GCHandle)param;
        return (System.Collections.Generic.List<LeftNavigationPane.Balances.Model.AccountDetails>)h.Target;
    }
}

#endregion
