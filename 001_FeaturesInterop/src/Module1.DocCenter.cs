/*
 * Bridges native code and the managed DocCenterUI, LeadCenter and QBHomeBase view models through
 * raw pointers. Most native-side objects handled here are treated as a single int slot that holds
 * either a pointer to another such block or the integer value of a GCHandle that points at a
 * managed object. Constructors fill these slots from the inside out (handle, then wrapper, then
 * collection, then view model), and the Destroy and Delete methods unwind them in reverse, freeing
 * each GCHandle before its block is deleted. Property setters and getters follow the slot chain to
 * the managed object and copy null-terminated native strings into managed strings. The two window
 * procedures answer a message number obtained from GetDocWindowsHapIdMessage by copying an ID
 * string into a caller buffer, and run cleanup on WM_DESTROY.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using SetUp;

partial class Module1
{
	/// <summary>
	/// Sets the length of a wide string whose length sits at byte offset 16 and whose capacity sits
	/// at offset 20, then writes a zero terminator after the last kept character. For example,
	/// _Newsize 5 stores 5 at offset 16 and clears the char at index 5, which is byte 10 of the
	/// character buffer.
	/// </summary>
	internal static unsafe void SetStringLength(std.wstring* h, uint _Newsize)
	{
		*(int*)((IntPtr)h + 16) = (int)_Newsize;
		char* ptr;
		// A capacity of 8 or more means the characters live in a separate buffer whose address is
		// held in the first 4 bytes of the object. Below 8, the characters are stored inline,
		// starting at the object itself.
		if (8u <= (uint)*(int*)((IntPtr)h + 20))
		{
			ptr = (char*)*((int*)h);
		}
		else
		{
			ptr = (char*)h;
		}

		*(short*)(_Newsize * 2 + (uint)ptr) = 0;
	}

	/// <summary>
	/// Frees the character buffer. The allocator object and the count are not used, so the caller
	/// needs no size bookkeeping here.
	/// </summary>
	internal static unsafe void DeallocateChars(std.ep* h, char* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Returns a fixed limit whatever string is passed in; AllocatorMaxSize below returns a value
	/// one larger.
	/// </summary>
	internal static unsafe uint StringMaxSize(std.wstring* __unnamed000)
	{
		return 2147483646U;
	}

	/// <summary>
	/// Hands the allocation of _Count characters to ahz without consulting the allocator object.
	/// </summary>
	internal static unsafe char* AllocateChars(std.ep* h, uint _Count)
	{
		return ahz(_Count, 0);
	}

	internal static unsafe uint AllocatorMaxSize(std.ep* __unnamed000)
	{
		return 2147483647U;
	}

	/// <summary>
	/// Converts the count from wide characters to bytes with a left shift by one, since each char
	/// is 2 bytes; for _N = 3, memmove receives 6. memmove allows the source and destination ranges
	/// to overlap.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
	}

	/// <summary>
	/// Points the collection's single slot at an existing wrapper without allocating anything.
	/// DestroyDocItemCollection later frees that wrapper's handle and deletes it, so the collection
	/// becomes the wrapper's owner.
	/// </summary>
	internal static unsafe DocItemCollection* ConstructDocItemCollection(DocItemCollection* h, DocItemCollectionWrapper* pWrapper)
	{
		*((int*)h) = (int)pWrapper;

		return h;
	}

	/// <summary>
	/// Reads the collection pointer that ConstructAttachDialogViewModel stored in the view model's
	/// first slot.
	/// </summary>
	internal static unsafe DocItemCollection* GetAttachDialogDocItems(AttachDialogViewModel* h)
	{
		return (DocItemCollection*)*((int*)h);
	}

	/// <summary>
	/// Returns the wrapper pointer that ConstructDocItem placed in the item's first slot.
	/// </summary>
	internal static unsafe DocItemWrapper* GetDocItemWrapper(DocItem* h)
	{
		return (DocItemWrapper*)(*((int*)h));
	}

	/// <summary>
	/// Builds the chain view model -&gt; collection -&gt; wrapper -&gt; GCHandle -&gt; the DocItems
	/// list of the AttachDialogViewModel singleton. Both allocated blocks are 4 bytes because each
	/// holds only one int slot. The managed list is referenced, not copied, so AddDocItem and the
	/// other collection methods change the singleton's own list directly.
	/// </summary>
	internal static unsafe AttachDialogViewModel* ConstructAttachDialogViewModel(AttachDialogViewModel* h)
	{
		DocItemCollection* result;
		DocItemCollectionWrapper* ptr = (DocItemCollectionWrapper*)@new(4u);
		bool flag = false;
		DocItemCollectionWrapper* ptr2;

		// The flag is set only after the handle allocation completes. If AllocDocItemListHandle
		// throws, the finally block deletes the raw block instead of leaking it; on success the
		// block is kept.
		try
		{
			if(ptr != null)
			{
				AllocDocItemListHandle((gl*)ptr);
				ptr2 = ptr;
				flag = true;
			}
			else
			{
				ptr2 = null;
				flag = true;
			}
		}
		finally
		{
			if(!flag)
			{
				delete((void*)ptr);
			}
		}

		// The handle was created with no target, so it has to be pointed at the list here, before
		// any collection method reads it through GetDocItemList.
		SetDocItemListHandle((gl*)ptr2, DocCenterUI.ViewModel.AttachDialogViewModel.Instance.DocItems);
		DocItemCollection* ptr3 = (DocItemCollection*)@new(4u);
		bool flag2 = false;

		// Uses the same guard as above, this time for the collection block. Once the block's slot
		// holds the wrapper pointer, it becomes the result stored in the view model.
		try
		{
			if(ptr3 != null)
			{
				*((int*)ptr3) = (int)ptr2;
				result = ptr3;
				flag2 = true;
			}
			else
			{

				result = null;
				flag2 = true;
			}
		}
		finally
		{
			if(!flag2)
			{
				delete((void*)ptr3);
			}
		}
		*((int*)h) = (int)result;

		return h;


	}

	/// <summary>
	/// Prepares a wrapper block that is already allocated by giving its slot a new GCHandle with no
	/// target. The target still has to be set with SetDocItemListHandle.
	/// </summary>
	internal static unsafe DocItemCollectionWrapper* ConstructDocItemCollectionWrapper(DocItemCollectionWrapper* h)
	{
		AllocDocItemListHandle((gl*)h);
		return h;
	}


	/// <summary>
	/// Tears down in reverse order of construction: the collection frees its wrapper's handle and
	/// wrapper block, then the collection block itself is deleted. A zero slot is skipped, so a
	/// view model with no collection is left alone.
	/// </summary>
	internal static unsafe void DestroyAttachDialogViewModel(AttachDialogViewModel* h)
	{
		DocItemCollection* ptr = (DocItemCollection*)*((int*)h);
		if (ptr != null)
		{
			DestroyDocItemCollection(ptr);
			delete((void*)ptr);
		}


	}

	/// <summary>
	/// Releases the collection's wrapper, then frees the collection block only when bit 0 of the
	/// flags is set. Flags 1 frees it; flags 0 leaves the memory to the caller. h is returned
	/// either way.
	/// </summary>
	internal static unsafe void* DeleteDocItemCollection(DocItemCollection* h, uint __unnamed001)
	{

		DestroyDocItemCollection(h);
		if ((__unnamed001 & 1U)!= 0U)
		{
			delete((void*)h);

		}

		return (void*)h;
	}

	/// <summary>
	/// h is not read; the flag goes straight to the AttachDialogViewModel singleton.
	/// </summary>
	internal static unsafe void SetPermissionToAddDocs(AttachDialogViewModel* h, [MarshalAs(UnmanagedType.U1)] bool aValue)
	{
		DocCenterUI.ViewModel.AttachDialogViewModel.Instance.PermissionToAddDocs = aValue;
	}

	/// <summary>
	/// Releases the events wrapper held in the first slot, freeing its GCHandle before deleting the
	/// block so that no handle is left pointing at the managed events object.
	/// </summary>
	internal static unsafe void DestroyAttachDialogViewModelEventWrapper(AttachDialogViewModelEventWrapper* h)
	{
		AttachDialogViewModelEventsWrapper* ptr = (AttachDialogViewModelEventsWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeAttachDialogEventsHandle((ed*)ptr);
			delete((void*)ptr);
		}

	}

	/// <summary>
	/// Frees the events handle, then deletes the block only if bit 0 of the flags is set, the same
	/// rule as DeleteDocItemCollection.
	/// </summary>
	internal static unsafe void* DeleteAttachDialogViewModelEventsWrapper(AttachDialogViewModelEventsWrapper* h, uint __unnamed001)
	{
		FreeAttachDialogEventsHandle((ed*)h);

		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}

		return (void*)h;
	}

	/// <summary>
	/// Releases only the handle; the block's memory stays with the caller.
	/// </summary>
	internal static unsafe void DestroyAttachDialogViewModelEventsWrapper(AttachDialogViewModelEventsWrapper* h)
	{
		FreeAttachDialogEventsHandle((ed*)h);
	}

	/// <summary>
	/// Creates a normal GCHandle with no target and stores its integer value in the slot;
	/// SetDocItemListHandle fills in the target later. A normal handle keeps its target reachable
	/// until it is freed, which lets the native block hold on to the list.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe gl* AllocDocItemListHandle(gl* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot, so the slot no longer carries a released handle
	/// value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDocItemListHandle(gl* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored integer and replaces its target; the same handle value
	/// stays in the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe gl* SetDocItemListHandle(gl* h, IList<DocCenterUI.ViewModel.DocItem> t)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	/// <summary>
	/// Follows the same handle pattern as the document list handle, here for the attach dialog
	/// events object set by SetAttachDialogEventsHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe ed* AllocAttachDialogEventsHandle(ed* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAttachDialogEventsHandle(ed* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;

	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ed* SetAttachDialogEventsHandle(ed* h, AttachDialogViewModelEvents t)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	/// <summary>
	/// The source is ignored and h is returned as it is.
	/// </summary>
	internal static unsafe AttachDialogWindow* CopyAttachDialogWindow(AttachDialogWindow* h, AttachDialogWindow* p)
	{
		return h;
	}

	internal static unsafe AttachDialogWindow* ConstructAttachDialogWindow(AttachDialogWindow* h)
	{
		return h;
	}

	internal static unsafe HWND__* GetAttachDialogFrame()
	{
		return tq;
	}


	/// <summary>
	/// Window procedure for the attach dialog. It returns zero for every message and never sets the
	/// by-ref flag. For any message other than WM_DESTROY, it checks whether the message is the one
	/// from GetDocWindowsHapIdMessage and, if so, copies the singleton's HapID into the buffer at
	/// lParam.
	/// </summary>
	internal static IntPtr AttachDialogWndProc(IntPtr __unnamed000, int msg, IntPtr __unnamed002, IntPtr lParam, ref bool __unnamed004)
	{
		int WM_DESTROY = 0x0002;
		
		if ((msg) != WM_DESTROY)
		{
			// The message number is fetched on the first message that arrives while the stored
			// value is still zero, and the same value is reused for every later message.
			if (tp == 0)
			{
				tp = GetDocWindowsHapIdMessage();
			}
			if (tp == msg)
			{
				string hapID = DocCenterUI.ViewModel.AttachDialogViewModel.Instance.GetHapID();
				// Exactly Length characters are copied and no terminator is added, so the buffer
				// at lParam must have room for them. A null or empty ID leaves the buffer
				// untouched.
				if (hapID != null && hapID.Length > 0)
				{
					Marshal.Copy(hapID.ToCharArray(), 0, lParam, hapID.Length);
					
				}
			}
		}
		else
		{
			// Cleanup runs only on WM_DESTROY.
			AttachDialogClosedCleanUp();
		}
		return System.IntPtr.Zero;
	}

	internal static unsafe DocItemCollection* GetDocCenterDocItems(DocCenterViewModel* h)
	{
		return (DocItemCollection*)*((int*)h);


	}

	/// <summary>
	/// Same construction as ConstructAttachDialogViewModel, except that the handle targets the
	/// DocItems list of the DocCenterViewModel singleton.
	/// </summary>
	internal static unsafe DocCenterViewModel* ConstructDocCenterViewModel(DocCenterViewModel* h)
	{
		DocItemCollection* result;
		DocItemCollectionWrapper* ptr = (DocItemCollectionWrapper*)@new(4u);
		bool flag = false;
		DocItemCollectionWrapper* ptr2;

		// Deletes the raw wrapper block if the handle allocation throws before the flag is set.
		try
		{
			if(ptr != null)
			{
				AllocDocItemListHandle((gl*)ptr);
				ptr2 = ptr;
				flag = true;
			}
			else
			{
				ptr2 = null;
				flag = true;
			}
		}
		finally
		{
			if(!flag)
			{
				delete((void*)ptr);
			}
		}

		// The target must be set here, before any lookup through GetDocItemList.
		SetDocItemListHandle((gl*)ptr2, DocCenterUI.ViewModel.DocCenterViewModel.Instance.DocItems);
		DocItemCollection* ptr3 = (DocItemCollection*)@new(4u);
		bool flag2 = false;

		try
		{
			if(ptr3 != null)
			{
				*((int*)ptr3) = (int)ptr2;
				result = ptr3;
				flag2 = true;
			}
			else
			{

				result = null;
				flag2 = true;
			}
		}
		finally
		{
			if(!flag2)
			{
				delete((void*)ptr3);
			}
		}

		*((int*)h) = (int)result;

		return h;

	}

	/// <summary>
	/// Tears down in reverse order, the same way as DestroyAttachDialogViewModel; a zero slot is
	/// skipped.
	/// </summary>
	internal static unsafe void DestroyDocCenterViewModel(DocCenterViewModel* h)
	{
		DocItemCollection* ptr = (DocItemCollection*)*((int*)h);
		if (ptr != null)
		{
			DestroyDocItemCollection(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// h is not read. The text is copied into a new managed string and assigned to the
	/// DocCenterViewModel singleton; a null pointer yields an empty string.
	/// </summary>
	internal static unsafe void SetFTUBarTipsState(DocCenterViewModel* h, char* text)
	{
		DocCenterUI.ViewModel.DocCenterViewModel.Instance.FTUBarTipsState = new string(text);
	}

	internal static unsafe void DestroyDocCenterViewModelEventWrapper(DocCenterViewModelEventWrapper* h)
	{
		DocCenterViewModelEventsWrapper* ptr = (DocCenterViewModelEventsWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeDocCenterEventsHandle((ec*)ptr);
			delete((void*)ptr);
		}


	}

	/// <summary>
	/// Same flag rule: bit 0 decides whether the block is deleted after its handle is freed.
	/// </summary>
	internal static unsafe void* DeleteDocCenterViewModelEventsWrapper(DocCenterViewModelEventsWrapper* h, uint __unnamed001)
	{
		FreeDocCenterEventsHandle((ec*)h);

		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}

		return (void*)h;
	}

	internal static unsafe void DestroyDocCenterViewModelEventsWrapper(DocCenterViewModelEventsWrapper* h)
	{
		FreeDocCenterEventsHandle((ec*)h);
	}

	/// <summary>
	/// Creates an empty GCHandle for the document center events object; SetDocCenterEventsHandle
	/// sets its target.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe ec* AllocDocCenterEventsHandle(ec* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDocCenterEventsHandle(ec* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ec* SetDocCenterEventsHandle(ec* h, DocCenterViewModelEvents t)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	internal static unsafe DocCenterWindow* CopyDocCenterWindow(DocCenterWindow* h, DocCenterWindow* p)
	{
		return h;
	}

	internal static unsafe DocCenterWindow* ConstructDocCenterWindow(DocCenterWindow* h)
	{
		return h;
	}

	internal static unsafe HWND__* GetDocCenterFrame()
	{
		return tt;
	}

	/// <summary>
	/// IsDocCenterRunning reads back this flag, and DocCenterWndProc also clears it on WM_DESTROY.
	/// </summary>
	internal static void SetDocCenterRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
	{
		ts = isRunning;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDocCenterRunning()
	{
		return ts;
	}

	/// <summary>
	/// Follows the same protocol as AttachDialogWndProc, using the DocCenterViewModel singleton's
	/// HapID and its own stored message number.
	/// </summary>
	internal static IntPtr DocCenterWndProc(IntPtr __unnamed000, int msg, IntPtr __unnamed002, IntPtr lParam, ref bool __unnamed004)
	{
		int WM_DESTROY = 0x0002;
		if ((msg) != WM_DESTROY)
		{
			if (tr == 0)
			{
				tr = GetDocWindowsHapIdMessage();
			}
			if(tr == msg)
			{
				string hapID = DocCenterUI.ViewModel.DocCenterViewModel.Instance.GetHapID();
				if(hapID != null && hapID.Length > 0)
				{
					Marshal.Copy(hapID.ToCharArray(), 0, lParam, hapID.Length);
				}
			}
		}
		else
		{
			// The running flag is cleared before the cleanup call, so IsDocCenterRunning already
			// reports false while DocFormClosedCleanUp runs.
			ts = false;
			DocFormClosedCleanUp();
		}
		return System.IntPtr.Zero;
	}

	/// <summary>
	/// Takes ownership of an existing wrapper, which DestroyDocItem later releases. The setters and
	/// getters below expect the wrapper's handle to target a managed DocItem.
	/// </summary>
	internal static unsafe DocItem* ConstructDocItem(DocItem* h, DocItemWrapper* dItem)
	{
		*((int*)(h)) = (int)(dItem);
		return h;
	}

	/// <summary>
	/// A zero slot is skipped; otherwise the handle is freed before the wrapper block is deleted.
	/// </summary>
	internal static unsafe void DestroyDocItem(DocItem* h)
	{
		DocItemWrapper* ptr = (DocItemWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeDocItemHandle((eb*)ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// Frees the item handle, then deletes the block only when bit 0 of the flags is set.
	/// </summary>
	internal static unsafe void* DeleteDocItemWrapper(DocItemWrapper* h, uint __unnamed001)
	{
		FreeDocItemHandle((eb*)h);
		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}

		return (void*)h;
	}

	internal static unsafe void DestroyDocItemWrapper(DocItemWrapper* h)
	{
		FreeDocItemHandle((eb*)h);
	}

	/// <summary>
	/// Each string setter follows the item's slot to its wrapper, resolves the GCHandle to the
	/// managed DocItem, and assigns a fresh copy of the null-terminated text. The native buffer is
	/// not kept after the call, and a null pointer becomes an empty string.
	/// </summary>
	internal static unsafe void SetDocItemDescription(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Description = new string(value);
	}

	internal static unsafe void SetDocItemFileName(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).FileName = new string(value);
	}

	internal static unsafe void SetDocItemName(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Name = new string(value);
	}

	internal static unsafe void SetDocItemTitle(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Title = new string(value);
	}

	internal static unsafe void SetDocItemAddedBy(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).AddedBy = new string(value);
	}

	internal static unsafe void SetDocItemSize(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Size = new string(value);
	}

	internal static unsafe void SetDocItemKeywords(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Keywords = new string(value);
	}

	internal static unsafe void SetDocItemComments(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).Comments = new string(value);
	}

	internal static unsafe void SetDocItemFileLink(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).FileLink = new string(value);
	}

	internal static unsafe void SetDocItemDateAttachedInSeconds(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).DateAttachedInSeconds = new string(value);
	}

	internal static unsafe void SetDocItemID(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).ID = new string(value);
	}

	/// <summary>
	/// Boolean accessors are marshalled as one-byte values so they match a native bool.
	/// </summary>
	internal static unsafe void SetDocItemIsChecked(DocItem* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		GetManagedDocItem((eb*)*((int*)h)).IsChecked = value;

	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetDocItemIsChecked(DocItem* h)
	{
		return GetManagedDocItem((eb*)*((int*)h)).IsChecked;

	}

	internal static unsafe void SetDocItemIsLocallyAttached(DocItem* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		GetManagedDocItem((eb*)*((int*)h)).IsLocallyAttached = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetDocItemIsLocallyAttached(DocItem* h)
	{
		return GetManagedDocItem((eb*)*((int*)h)).IsLocallyAttached;

	}

	/// <summary>
	/// Entity kind and entity type travel as 16-bit values, with no range check in either
	/// direction.
	/// </summary>
	internal static unsafe void SetDocItemEntityKind(DocItem* h, short value)
	{
		GetManagedDocItem((eb*)*((int*)h)).EntityKind = value;
	}

	internal static unsafe short GetDocItemEntityKind(DocItem* h)
	{
		return GetManagedDocItem((eb*)*((int*)h)).EntityKind;
	}

	internal static unsafe void SetDocItemEntityType(DocItem* h, short value)
	{
		GetManagedDocItem((eb*)*((int*)h)).EntityType = value;
	}

	internal static unsafe short GetDocItemEntityType(DocItem* h)
	{
		return GetManagedDocItem((eb*)*((int*)h)).EntityType;
	}

	internal static unsafe void SetDocItemEntityIdent(DocItem* h, int value)
	{
		GetManagedDocItem((eb*)*((int*)h)).EntityIdent = value;
	}

	/// <summary>
	/// The managed value is explicitly cast to int on the way out.
	/// </summary>
	internal static unsafe int GetDocItemEntityIdent(DocItem* h)
	{
		return (int)GetManagedDocItem((eb*)*((int*)h)).EntityIdent;
	}

	internal static unsafe void SetDocItemIPPRecordID(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).IPPRecordID = new string(value);
	}

	internal static unsafe void SetDocItemIsAttached(DocItem* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		GetManagedDocItem((eb*)*((int*)h)).IsAttached = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetDocItemIsAttached(DocItem* h)
	{
		return GetManagedDocItem((eb*)*((int*)h)).IsAttached;
	}

	internal static unsafe void SetDocItemAttachedTo(DocItem* h, char* value)
	{
		GetManagedDocItem((eb*)*((int*)h)).AttachedTo = new string(value);
	}

	internal static unsafe void SetDocItemSizeNumeric(DocItem* h, int value)
	{
		GetManagedDocItem((eb*)*((int*)h)).SizeNumeric = value;
	}

	internal static unsafe int GetDocItemSizeNumeric(DocItem* h)
	{
		return (int)GetManagedDocItem((eb*)*((int*)h)).SizeNumeric;
	}

	internal static unsafe void SetDocItemUpdateID(DocItem* h, char* Value)
	{
		GetManagedDocItem((eb*)*((int*)h)).UpdateID = new string(Value);
	}


	/// <summary>
	/// Uses the same empty-handle pattern, here for a single managed DocItem; SetDocItemHandle
	/// gives it a target.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe eb* AllocDocItemHandle(eb* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;


	}


	/// <summary>
	/// The slot is zeroed after the free so it no longer holds the released handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeDocItemHandle(eb* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe eb* SetDocItemHandle(eb* h, DocCenterUI.ViewModel.DocItem t)
	{

		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	/// <summary>
	/// Resolves the item's handle to its target and casts it to DocItem. A null target returns
	/// null; a target of another type makes the cast throw InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DocCenterUI.ViewModel.DocItem GetManagedDocItem(eb* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		return(DocCenterUI.ViewModel.DocItem)gc.Target;
	}

	/// <summary>
	/// Frees the list handle held by the wrapper and deletes the wrapper, but leaves the collection
	/// block to the caller. That is why the view model teardown deletes the collection afterwards.
	/// </summary>
	internal static unsafe void DestroyDocItemCollection(DocItemCollection* h)
	{
		DocItemCollectionWrapper* ptr = (DocItemCollectionWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeDocItemListHandle((gl*)ptr);
			delete((void*)ptr);
		}
	}

	internal static unsafe void* DeleteDocItemCollectionWrapper(DocItemCollectionWrapper* h, uint __unnamed001)
	{

		FreeDocItemListHandle((gl*)h);
		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}

		return (void*)h;
	}

	internal static unsafe void DestroyDocItemCollectionWrapper(DocItemCollectionWrapper* h)
	{
		FreeDocItemListHandle((gl*)h);
	}

	/// <summary>
	/// Resolves both the managed list and the item's managed object through their handles, then
	/// appends the item. The object itself is added, not a copy, so later setter calls on the
	/// native item change the listed entry.
	/// </summary>
	internal static unsafe void AddDocItem(DocItemCollection* h, DocItem* pItem)
	{
		DocItemWrapper* ptr = (DocItemWrapper*)*((int*)(pItem));
		IList<DocCenterUI.ViewModel.DocItem> docItems = GetDocItemList((gl*)*((int*)h));
		DocCenterUI.ViewModel.DocItem item = GetDocItemFromHandle((eb*)ptr);
		docItems.Add(item);

	}

	/// <summary>
	/// IList.Remove drops the first equal element and returns false when nothing matches. That
	/// result is discarded, so removing an item that is not in the list does nothing.
	/// </summary>
	internal static unsafe void RemoveDocItem(DocItemCollection* h, DocItem* pItem)
	{
		DocItemWrapper* ptr = (DocItemWrapper*)*((int*)(pItem));
		IList<DocCenterUI.ViewModel.DocItem> docItems = GetDocItemList((gl*)*((int*)h));
		DocCenterUI.ViewModel.DocItem item = GetDocItemFromHandle((eb*)ptr);
		docItems.Remove(item);
	}

	internal static unsafe void RemoveDocItemAt(DocItemCollection* h, int index)
	{
		// Indexes outside 0..Count-1 are ignored instead of throwing; with three items, index 3 or
		// -1 leaves the list unchanged.
		if(0 <= index && index < GetDocItemList((gl*)*((int*)h)).Count)
		{
			GetDocItemList((gl*)*((int*)h)).RemoveAt(index);

		}
	}

	internal static unsafe void ClearDocItems(DocItemCollection* h)
	{
		GetDocItemList((gl*)*((int*)h)).Clear();
	}

	internal static unsafe int GetDocItemCount(DocItemCollection* h)
	{
		return GetDocItemList((gl*)*((int*)h)).Count;
	}

	/// <summary>
	/// Returns the object set as the handle's target, cast to the DocItem list interface, not a
	/// copy of it.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe IList<DocCenterUI.ViewModel.DocItem> GetDocItemList(gl* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		return (IList<DocCenterUI.ViewModel.DocItem>)gc.Target;
	}

	/// <summary>
	/// Performs the same lookup as GetManagedDocItem.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DocCenterUI.ViewModel.DocItem GetDocItemFromHandle(eb* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		return (DocCenterUI.ViewModel.DocItem)gc.Target;
	}

	/// <summary>
	/// Takes ownership of a recommendation wrapper, which DestroyDocRecommendation later frees.
	/// </summary>
	internal static unsafe DocRecommendation* ConstructDocRecommendation(DocRecommendation* h, DocRecommendationWrapper* pWrapper)
	{
		*((int*)h) = (int)pWrapper;
		return h;
	}

	/// <summary>
	/// A zero slot is skipped; otherwise the handle is freed before the wrapper block is deleted.
	/// </summary>
	internal static unsafe void DestroyDocRecommendation(DocRecommendation* h)
	{
		DocRecommendationWrapper* ptr = (DocRecommendationWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeDocRecommendationHandle((gm*)ptr);
			delete((void*)ptr);
		}
	}

	internal static unsafe void* DeleteDocRecommendationWrapper(DocRecommendationWrapper* h, uint __unnamed001)
	{
		FreeDocRecommendationHandle((gm*)h);
		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}

		return (void*)h;
	}

	internal static unsafe void DestroyDocRecommendationWrapper(DocRecommendationWrapper* h)
	{
		FreeDocRecommendationHandle((gm*)h);
	}

	/// <summary>
	/// Each recommendation setter follows the same path as the DocItem setters: slot to wrapper,
	/// wrapper to handle, handle to the managed DocRecommendation, then a copy of the
	/// null-terminated text. The visibility and height fields are passed as text like all the
	/// others.
	/// </summary>
	internal static unsafe void SetRecommendationHeaderTitle(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).HeaderTitle = new string(value);
	}

	internal static unsafe void SetRecommendationHeaderSubTitle(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).HeaderSubTitle = new string(value);
	}

	internal static unsafe void SetRecommendationRTitle(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RTitle = new string(value);
	}

	internal static unsafe void SetRecommendationRTitleAction(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RTitleAction = new string(value);
	}

	internal static unsafe void SetRecommendationRSuggestion(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RSuggestion = new string(value);
	}

	internal static unsafe void SetRecommendationRUsageInterpretation(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RUsageInterpretation = new string(value);
	}

	internal static unsafe void SetRecommendationRUsageInterpretationVisibility(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RUsageInterpretation_Visibility = new string(value);
	}

	internal static unsafe void SetRecommendationRUsageInterpretationHeight(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RUsageInterpretation_Height = new string(value);
	}

	internal static unsafe void SetRecommendationRBulletText1(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RBulletText1 = new string(value);
	}

	internal static unsafe void SetRecommendationRBulletText2(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RBulletText2 = new string(value);
	}

	internal static unsafe void SetRecommendationRBulletText3(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RBulletText3 = new string(value);
	}

	internal static unsafe void SetRecommendationRAction(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RAction = new string(value);
	}

	internal static unsafe void SetRecommendationRButtonText(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RButtonText = new string(value);
	}

	internal static unsafe void SetRecommendationRButtonLabelText(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RButtonLabelText = new string(value);
	}

	internal static unsafe void SetRecommendationATitleAction(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).ATitleAction = new string(value);
	}

	internal static unsafe void SetRecommendationATitle(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).ATitle = new string(value);
	}

	internal static unsafe void SetRecommendationABulletText1(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).ABulletText1 = new string(value);
	}

	internal static unsafe void SetRecommendationABulletText2(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).ABulletText2 = new string(value);
	}

	internal static unsafe void SetRecommendationABulletText3(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).ABulletText3 = new string(value);
	}

	internal static unsafe void SetRecommendationAAction(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).AAction = new string(value);
	}

	internal static unsafe void SetRecommendationAButtonText(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).AButtonText = new string(value);
	}

	internal static unsafe void SetRecommendationAButtonLabelText(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).AButtonLabelText = new string(value);
	}

	internal static unsafe void SetRecommendationRUsageStatisticsOD(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RUsageStatistics_OD = new string(value);
	}

	internal static unsafe void SetRecommendationRUsageStatisticsSD(DocRecommendation* h, char* value)
	{
		GetManagedDocRecommendation((gm*)*((int*)h)).RUsageStatistics_SD = new string(value);
	}

	/// <summary>
	/// Frees the recommendation handle and zeroes the slot.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeDocRecommendationHandle(gm* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;

	}

	/// <summary>
	/// Casts the handle's target to DocRecommendation; a null target returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DocCenterUI.ViewModel.DocRecommendation GetManagedDocRecommendation(gm* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		return(DocCenterUI.ViewModel.DocRecommendation)gc.Target;
	}

	/// <summary>
	/// Reads the window handle stored in the first slot. ConstructHomeBaseWindow zeroes that slot,
	/// so a freshly constructed window yields null until the slot is written.
	/// </summary>
	internal static unsafe HWND__* GetHomeBaseWindowHandle(HomeBaseWindow* h)
	{
		return (HWND__*)*((int*)h);
	}

	internal static unsafe HomeBaseWindow* ConstructHomeBaseWindow(HomeBaseWindow* h)
	{
		*((int*)h) = 0;

		return h;
	}

	/// <summary>
	/// Reads the pointer returned by StringData as a null-terminated narrow string. new
	/// string(sbyte*) decodes it with the system's default ANSI code page before it is passed to
	/// SetCompanyInfo.
	/// </summary>
	internal static unsafe void HomeBaseInit(std.@string* strHomeBaseInfo)
	{
		QBHomeBase.ViewModel.HomeBaseViewModel.Instance.SetCompanyInfo(new string((sbyte*)StringData(strHomeBaseInfo, 1)));
	}

	internal static unsafe HWND__* HomeBaseCreate(HWND__* parent, int x, int y, int width, int height)
	{
		return null;
	}

	internal static unsafe void HomeBaseLaunchService(std.@string* serviceName, std.@string* serviceId, std.@string* serviceSubtypeId)
	{

	}

	internal static void HomeBaseShow()
	{

	}

	internal static void HomeBaseHide()
	{


	}



	internal static unsafe void HomeBaseShowBubble(int bubbleId, CRect* pRect)
	{
	}


	internal static unsafe void HomeBaseSelectService(std.@string* serviceId)
	{
	}


	internal static void HomeBaseReset()
	{

	}

	/// <summary>
	/// Takes ownership of an existing lead list wrapper by storing its pointer in the collection's
	/// slot.
	/// </summary>
	internal static unsafe LeadItemCollection* ConstructLeadItemCollection(LeadItemCollection* h, LeadItemCollectionWrapper* pWrapper)
	{
		*((int*)h) = (int)pWrapper;
		return h;
	}

	/// <summary>
	/// Returns the wrapper pointer stored in the lead item's first slot.
	/// </summary>
	internal static unsafe LeadItemWrapper* GetLeadItemWrapper(LeadItem* h)
	{
		return (LeadItemWrapper*)*((int*)h);
	}

	internal static unsafe ConvertedLeadItemWrapper* GetConvertedLeadItemWrapper(ConvertedLeadModel* h)
	{
		return (ConvertedLeadItemWrapper*)*((int*)h);
	}
	internal static unsafe ConvertCustomerCommandEventArgsWrapper* GetConvertCustomerCommandEventArgsWrapper(ConvertCustomerCommandEventArgs* h)
	{
		return (ConvertCustomerCommandEventArgsWrapper*)*((int*)h);
	}

	internal static unsafe LeadItemCollection* GetLeadItems(LeadCenterViewModel* h)
	{
		return (LeadItemCollection*)*((int*)h);
	}

	/// <summary>
	/// Same construction as the document view models, except that the handle targets the LeadItems
	/// list of the LeadRepository singleton rather than a view model singleton.
	/// </summary>
	internal static unsafe LeadCenterViewModel* ConstructLeadCenterViewModel(LeadCenterViewModel* h)
	{
		LeadItemCollection* result;
		LeadItemCollectionWrapper* ptr = (LeadItemCollectionWrapper*)@new(4u);
		bool flag = false;
		LeadItemCollectionWrapper* ptr2;

		try
		{
			if(ptr != null)
			{
				AllocLeadItemListHandle((gn*)ptr);
				ptr2 = ptr;
				flag = true;
			}
			else
			{
				ptr2 = null;
				flag = true;
			}
		}
		finally
		{
			if(!flag)
			{
				delete((void*)ptr);
			}
		}

		// The target must be set here, before anything reads the lead list through this handle.
		SetLeadItemListHandle((gn*)ptr2, LeadCenter.Model.LeadRepository.Instance.LeadItems);
		LeadItemCollection* ptr3 = (LeadItemCollection*)@new(4u);
		bool flag2 = false;

		try
		{
			if(ptr3 != null)
			{
				*((int*)ptr3) = (int)ptr2;
				result = ptr3;
				flag2 = true;
			}
			else
			{
				result = null;
				flag2 = true;
			}
		}
		finally
		{
			if(!flag2)
			{
				delete((void*)ptr3);
			}
		}

		*((int*)h) = (int)result;



		return h;

	}

	/// <summary>
	/// Gives an already allocated wrapper block a new GCHandle with no target;
	/// SetLeadItemListHandle sets the target afterwards.
	/// </summary>
	internal static unsafe LeadItemCollectionWrapper* ConstructLeadItemCollectionWrapper(LeadItemCollectionWrapper* h)
	{
		AllocLeadItemListHandle((gn*)h);
		return h;
	}

	/// <summary>
	/// Passes the collection held in the first slot to asy and then deletes the collection block; a
	/// zero slot is skipped.
	/// </summary>
	internal static unsafe void DestroyLeadCenterViewModel(LeadCenterViewModel* h)
	{
		LeadItemCollection* ptr = (LeadItemCollection*)*((int*)h);
		if (ptr != null)
		{
			asy(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// Calls asy on the collection, then deletes the block only when bit 0 of the flags is set.
	/// </summary>
	internal static unsafe void* DeleteLeadItemCollection(LeadItemCollection* h, uint __unnamed001)
	{
		asy(h);

		if ((__unnamed001 & 1U) != 0U)
		{

			delete((void*)h);
		}

		return (void*)h;
	}

	/// <summary>
	/// h is not read; the refresh goes to the LeadCenterViewModel singleton.
	/// </summary>
	internal static unsafe void RefreshLeadView(LeadCenterViewModel* h)
	{
		LeadCenter.ViewModel.LeadCenterViewModel.Instance.DoViewRefresh();
	}

	/// <summary>
	/// Frees the events handle held by the wrapper before deleting the wrapper block; a zero slot
	/// is skipped.
	/// </summary>
	internal static unsafe void DestroyLeadCenterViewModelEventWrapper(LeadCenterViewModelEventWrapper* h)
	{
		LeadViewModelEventsWrapper* ptr = (LeadViewModelEventsWrapper*)*((int*)h);
		if (ptr != null)
		{
			FreeLeadEventsHandle((dx*)ptr);
			delete((void*)ptr);
		}
	}

	internal static unsafe void* DeleteLeadViewModelEventsWrapper(LeadViewModelEventsWrapper* h, uint __unnamed001)
	{
		FreeLeadEventsHandle((dx*)h);

		if ((__unnamed001 & 1U) != 0U)
		{
			delete((void*)h);
		}
		return (void*)h;
	}

	internal static unsafe void DestroyLeadViewModelEventsWrapper(LeadViewModelEventsWrapper* h)
	{
		FreeLeadEventsHandle((dx*)h);
	}


	/// <summary>
	/// Creates an empty GCHandle for the lead list; SetLeadItemListHandle sets its target.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe gn* AllocLeadItemListHandle(gn* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeLeadItemListHandle(gn* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe gn* SetLeadItemListHandle(gn* h, IList<LeadCenter.ViewModel.LeadItem> t)
	{

		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	/// <summary>
	/// Creates an empty GCHandle for the lead events object; SetLeadEventsHandle sets its target.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe dx* AllocLeadEventsHandle(dx* h)
	{
		IntPtr p = (IntPtr)GCHandle.Alloc(null);
		*((int*)h) = (int)p.ToPointer();

		return h;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeLeadEventsHandle(dx* h)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Free();
		*((int*)h) = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe dx* SetLeadEventsHandle(dx* h, LeadViewModelEvents t)
	{
		IntPtr v = new IntPtr((*((int*)h)));
		GCHandle gc = (GCHandle)(v);

		gc.Target = t;
		return h;
	}

	internal static unsafe HWND__* GetLeadCenterWindowHandle(LeadCenterWindow* h)
	{
		return (HWND__*)*((int*)h);
	}

	/// <summary>
	/// Copies a null-terminated wide string into a managed string; a null pointer gives an empty
	/// string.
	/// </summary>
	internal static unsafe string ToManagedString(char* value)
	{
		return new string(value);
	}

	
	internal static unsafe LeadCenterWindow* ConstructLeadCenterWindow(LeadCenterWindow* h)
	{
		return h;
	}

	/// <summary>
	/// Creates the setup window, records the native parent handle on it, and shows it modelessly,
	/// so the call returns while the window stays open. The returned value is the parent pointer
	/// that was passed in, not a handle to the new window, and x, y, width and height are not used.
	/// </summary>
	internal static unsafe HWND__* ShowSetupWindow(HWND__* parent, int x, int y, int width, int height)
	{
		SetupWindowMain Setup = new SetupWindowMain(false);
		IntPtr parentWindow = (System.IntPtr)((void*)(parent));
		Setup.QBParent = parentWindow;
		((System.Windows.Window)Setup).Show();
		return parent;
	}

	
	/// <summary>
	/// The response object filled by RefreshMoreContacts is discarded; only the success flag
	/// reaches native code, as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool RefreshMoreLeadContacts(int recNum)
	{
		object response = null;
		return LeadCenter.Model.LeadCenterFactory.GetLeadRequest().RefreshMoreContacts(recNum, ref response);
	}

	/// <summary>
	/// Both names are copied into managed strings before the lead request is called; a null name
	/// arrives as an empty string.
	/// </summary>
	internal static unsafe void AddCustomerContact(char* fName, char* lName, int recNum, [MarshalAs(UnmanagedType.U1)] bool primaryContact)
	{
		string theFirstName = new string(fName);
		string theLastName = new string(lName);

		LeadCenter.Model.LeadCenterFactory.GetLeadRequest().AddContact(theFirstName, theLastName, recNum, primaryContact);
	}

	/// <summary>
	/// The selected contact text is copied before being passed along with the record number.
	/// </summary>
	internal static unsafe void DeleteCustomerContact(int recNum, char* selectedContact)
	{
		string selectedInfo = new string(selectedContact);
		LeadCenter.Model.LeadCenterFactory.GetLeadRequest().DeleteCustomerContact(recNum, selectedInfo);
	}

	internal static void UnConvertLead(int recNum)
	{
		LeadCenter.Model.LeadCenterFactory.GetLeadRequest().UnConvertLead(recNum);

	}

	/// <summary>
	/// Only stores the flag in leadWindowOpen; no window is touched.
	/// </summary>
	internal static void SetLeadCenterRunning([MarshalAs(UnmanagedType.U1)] bool isRunning)
	{
		leadWindowOpen = isRunning;
	}
}
