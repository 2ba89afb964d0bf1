/*
 * Bridges native callers to managed alert, template, transaction, setup and recommendation
 * objects. Native records reach managed objects through a 4-byte slot holding a GCHandle, and each
 * handle type follows the same order: allocate it (empty or with a target), set or read the target
 * through it, then free it and zero the slot. Native strings are read by choosing between the
 * inline buffer and the heap pointer from the capacity field at offset 20. Alert lookups each
 * fetch the configuration again from AlertReaderFactory and return the chosen text through cez.
 * The static fields vh and vi, and the multi-user mode that cey sets, are shared between calls.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Interop;
using QBProActiveView.AlertTemplates;
using QBProActiveView.AlertsEngine;
using SetUp.ViewModel;
using SetUp.Windows;

	internal partial class Module1
	{
		/// <summary>
		/// Walks records 84 bytes apart, three 28-byte strings each, from _First up to _Last. It
		/// passes the fields at offsets 0, 28 and 56 to blg with position 0 and count
		/// uint.MaxValue. It returns the destination just past the last record written: for two
		/// records _Dest moves 168 bytes, and for an empty range (_First == _Last) it comes back
		/// unchanged. The tag parameter only selects this overload.
		/// </summary>
		internal unsafe static SMailMessage1.SEmailData* ccq(SMailMessage1.SEmailData* _First, SMailMessage1.SEmailData* _Last, SMailMessage1.SEmailData* _Dest, std._Nonscalar_ptr_iterator_tag _DD2_)
		{
			if (_First != _Last)
			{
				do
				{
					Module1.blg((std.@string*)_Dest, (std.@string*)_First, 0, uint.MaxValue);
					Module1.blg((std.@string*)((byte*)_Dest + 28), (std.@string*)((byte*)_First + 28), 0, uint.MaxValue);
					Module1.blg((std.@string*)((byte*)_Dest + 56), (std.@string*)((byte*)_First + 56), 0, uint.MaxValue);
					_Dest = (SMailMessage1.SEmailData*)((byte*)_Dest + 84);
				}
				while ((_First = (SMailMessage1.SEmailData*)((byte*)_First + 84)) != _Last);
			}
			return _Dest;
		}

		/// <summary>
		/// Builds a default iterator tag so that the call resolves to the cdl overload taking a
		/// tag, and returns whatever that call returns.
		/// </summary>
		internal unsafe static SMailMessage1.SEmailData* cda(SMailMessage1.SEmailData* _First, SMailMessage1.SEmailData* _Last, SMailMessage1.SEmailData* _Dest, std.ir* _Al)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			return Module1.cdl(_First, _Last, _Dest, _Al, tag);
		}

		/// <summary>
		/// Same loop as ccq, but over single 28-byte strings, using the two-argument blg. It
		/// returns _Dest advanced one slot per element; an empty range leaves it unchanged.
		/// </summary>
		internal unsafe static std.@string* ccs(std.@string* _First, std.@string* _Last, std.@string* _Dest, std._Nonscalar_ptr_iterator_tag _DD2_)
		{
			if (_First != _Last)
			{
				do
				{
					Module1.blg(_Dest, _First);
					_Dest = (std.@string*)((byte*)_Dest + 28);
				}
				while ((_First = (std.@string*)((byte*)_First + 28)) != _Last);
			}
			return _Dest;
		}

		internal unsafe static void cdb(SMailMessage1.SEmailData* _Ptr)
		{
			Module1.bxf(_Ptr);
		}

		internal unsafe static void cdc(SSendFormData* _Ptr)
		{
			Module1.bxd(_Ptr);
		}

		/// <summary>
		/// Follows the deleting-destructor pattern. bxf always runs on the record, and the memory
		/// itself is released only when bit 0 of _Flags is set. The pointer is returned either way,
		/// so callers must not use it after a freeing call.
		/// </summary>
		internal unsafe static void* cdd(SMailMessage1.SEmailData* _This, uint _Flags)
		{
			Module1.bxf(_This);
			if ((_Flags & 1) != 0)
			{
				Module1.delete(_This);
			}
			return _This;
		}

		/// <summary>
		/// Same deleting pattern as cdd, using bxd for SSendFormData: flag bit 0 decides whether
		/// delete also runs.
		/// </summary>
		internal unsafe static void* cde(SSendFormData* _This, uint _Flags)
		{
			Module1.bxd(_This);
			if ((_Flags & 1) != 0)
			{
				Module1.delete(_This);
			}
			return _This;
		}

		/// <summary>
		/// Builds a copy of _Val at _Ptr when _Ptr is not null. If bxe throws, constructed stays
		/// false and the finally block passes the same address twice to the two-pointer delete
		/// overload before the exception propagates. A null _Ptr is skipped but still counts as
		/// constructed.
		/// </summary>
		internal unsafe static void cwx(std.ir* _Al, SMailMessage1.SEmailData* _Ptr, SMailMessage1.SEmailData* _Val)
		{
			SMailMessage1.SEmailData* ptr = _Ptr;
			bool constructed = false;
			try
			{
				if (_Ptr != null)
				{
					Module1.bxe(_Ptr, _Val);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, (void*)_Ptr);
				}
			}
		}

		/// <summary>
		/// Same guarded build as cwx, for SSendFormData through bxc.
		/// </summary>
		internal unsafe static void cwy(std.iu* _Al, SSendFormData* _Ptr, SSendFormData* _Val)
		{
			SSendFormData* ptr = _Ptr;
			bool constructed = false;
			try
			{
				if (_Ptr != null)
				{
					Module1.bxc(_Ptr, _Val);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, (void*)_Ptr);
				}
			}
		}

		/// <summary>
		/// Assigns one record to another that already exists: it copies the 4-byte leading field,
		/// then hands the string at offset 4 to blg over its full range. No initialisation is done
		/// here, so _This must already hold a valid string.
		/// </summary>
		internal unsafe static std.hc* cww(std.hc* _This, std.hc* _Right)
		{
			*(int*)_This = *(int*)_Right;
			Module1.blg((std.@string*)((byte*)_This + 4), (std.@string*)((byte*)_Right + 4), 0, uint.MaxValue);
			return _This;
		}

		internal unsafe static SMailMessage1.SEmailData* cdf(SMailMessage1.SEmailData* _Arg)
		{
			return _Arg;
		}

		internal unsafe static SSendFormData* cdg(SSendFormData* _Arg)
		{
			return _Arg;
		}

		internal unsafe static std._Nonscalar_ptr_iterator_tag cdj(std.ii* _Iter, SMailMessage1.SEmailData** _Out)
		{
			return default(std._Nonscalar_ptr_iterator_tag);
		}

		internal unsafe static void cdm(std.hn* __formal, std.hc* _Pdest, std.hc* _Src)
		{
			Module1.cdp(__formal, _Pdest, _Src);
		}

		/// <summary>
		/// Builds a string at _Pdest. It first sets the capacity at offset 20 to 15, the size at
		/// offset 16 to 0 and the first inline byte to 0. This empty state must be in place before
		/// blg sees the slot, because the raw memory holds no valid string yet.
		/// </summary>
		internal unsafe static void cdn(std.hp* __formal, std.@string* _Pdest, std.@string* _Src)
		{
			std.@string* ptr = _Pdest;
			bool constructed = false;
			try
			{
				if (_Pdest != null)
				{
					*(int*)((byte*)_Pdest + 20) = 15;
					*(int*)((byte*)_Pdest + 16) = 0;
					*(sbyte*)_Pdest = 0;
					Module1.blg(_Pdest, _Src, 0, uint.MaxValue);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, (void*)_Pdest);
				}
			}
		}

		internal unsafe static std.hc* cdo(std.hc* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Builds a record in place: it copies the leading int, puts the string at offset 4 into
		/// the empty state (capacity 15, size 0, terminator) and then fills it through blg. If
		/// anything throws, the finally block calls delete with the same address twice and the
		/// exception continues.
		/// </summary>
		internal unsafe static void cdp(std.hn* __formal, std.hc* _Ptr, std.hc* _Val)
		{
			std.@string* text;
			std.hc* ptr = _Ptr;
			bool constructed = false;
			try
			{
				if (_Ptr != null)
				{
					*(int*)_Ptr = *(int*)_Val;
					text = (std.@string*)((byte*)_Ptr + 4);
					*(int*)((byte*)text + 20) = 15;
					*(int*)((byte*)text + 16) = 0;
					*(sbyte*)text = 0;
					Module1.blg(text, (std.@string*)((byte*)_Val + 4), 0, uint.MaxValue);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, (void*)_Ptr);
				}
			}
		}

		/// <summary>
		/// Same as cdn, reached through the other entry point; a null _Ptr is skipped without
		/// error.
		/// </summary>
		internal unsafe static void cdq(std.hp* __formal, std.@string* _Ptr, std.@string* _Val)
		{
			std.@string* ptr = _Ptr;
			bool constructed = false;
			try
			{
				if (_Ptr != null)
				{
					*(int*)((byte*)_Ptr + 20) = 15;
					*(int*)((byte*)_Ptr + 16) = 0;
					*(sbyte*)_Ptr = 0;
					Module1.blg(_Ptr, _Val, 0, uint.MaxValue);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, (void*)_Ptr);
				}
			}
		}

		/// <summary>
		/// Unlike cww, this resets the string at offset 4 to empty before blg. It is therefore
		/// suitable when _This is raw memory rather than an existing record.
		/// </summary>
		internal unsafe static std.hc* cwv(std.hc* _This, std.hc* _Right)
		{
			std.@string* text;
			*(int*)_This = *(int*)_Right;
			text = (std.@string*)((byte*)_This + 4);
			*(int*)((byte*)text + 20) = 15;
			*(int*)((byte*)text + 16) = 0;
			*(sbyte*)text = 0;
			Module1.blg(text, (std.@string*)((byte*)_Right + 4), 0, uint.MaxValue);
			return _This;
		}

		internal unsafe static SendFomsTemplateWindow* cdr(SendFomsTemplateWindow* _This, SendFomsTemplateWindow* _X)
		{
			return _This;
		}

		/// <summary>
		/// Converts the managed string to an ANSI copy in unmanaged memory. It counts bytes up to
		/// the zero terminator to get the length, so "abc" gives 3. It passes start and length to
		/// blg and frees the buffer afterwards; the count is in bytes, not characters.
		/// </summary>
		internal unsafe static void TemplateMarshalString(string s, std.@string* os)
		{
			IntPtr buffer = Marshal.StringToHGlobalAnsi(s);
			sbyte* start = (sbyte*)buffer.ToPointer();
			sbyte* end = start;
			while (*end != 0)
			{
				end++;
			}
			Module1.blg(os, start, (uint)(end - start));
			Marshal.FreeHGlobal(new IntPtr(start));
		}

		/// <summary>
		/// Wide variant of the routine above: it counts UTF-16 code units up to the terminator,
		/// passes them to ahi, then frees the buffer.
		/// </summary>
		internal unsafe static void TemplateMarshalString(string s, std.wstring* os)
		{
			IntPtr buffer = Marshal.StringToHGlobalUni(s);
			char* start = (char*)buffer.ToPointer();
			char* end = start;
			while (*end != '\0')
			{
				end++;
			}
			Module1.ahi(os, start, (uint)(end - start));
			Marshal.FreeHGlobal(new IntPtr(start));
		}

		internal unsafe static SendFomsTemplateWindow* cdu(SendFomsTemplateWindow* _This)
		{
			return _This;
		}

		/// <summary>
		/// Allocates a GCHandle with no target and stores it as an int in the first 4 bytes. cef
		/// must set a target before ceg can return anything but null, and cee must free the handle
		/// exactly once.
		/// </summary>
		[SecuritySafeCritical, DebuggerStepThrough]
		internal unsafe static iy* ced(iy* _This)
		{
			IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
			*(int*)_This = handle.ToInt32();
			return _This;
		}

		/// <summary>
		/// Frees the handle stored in the slot, then zeroes the slot so the old handle value is not
		/// kept.
		/// </summary>
		[DebuggerStepThrough, SecurityCritical]
		internal unsafe static void cee(iy* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Free();
			*(int*)_This = 0;
		}

		/// <summary>
		/// Replaces the target of an existing handle without allocating. The slot must already hold
		/// a handle from ced.
		/// </summary>
		[SecurityCritical, DebuggerStepThrough]
		internal unsafe static iy* cef(iy* _This, QBTemplateCmdHandler _X)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Target = _X;
			return _This;
		}

		[SecuritySafeCritical]
		internal unsafe static QBTemplateCmdHandler ceg(iy* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			return (QBTemplateCmdHandler)handle.Target;
		}

		/// <summary>
		/// Unlike ced, this allocates the handle with its target already set. ceg-style reads
		/// through cej therefore work at once, and cei must free the handle later.
		/// </summary>
		internal unsafe static iz* ceh(iz* _This, WpfQBTemplateEditor.QBTemplateData _X)
		{
			IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(_X));
			*(int*)_This = handle.ToInt32();
			return _This;
		}

		[DebuggerStepThrough, SecurityCritical]
		internal unsafe static void cei(iz* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Free();
			*(int*)_This = 0;
		}

		[SecuritySafeCritical]
		internal unsafe static WpfQBTemplateEditor.QBTemplateData cej(iz* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			return (WpfQBTemplateEditor.QBTemplateData)handle.Target;
		}

		internal unsafe static QBMaintenanceAlertsConfiguration* cek(QBMaintenanceAlertsConfiguration* _This)
		{
			return _This;
		}

		/// <summary>
		/// Returns null if the alert reader yields no configuration; otherwise it passes the state
		/// string to cez and returns that result. The configuration is fetched again on every call.
		/// </summary>
		internal unsafe static sbyte* cen()
		{
			QBProactive qBProactiveConfigurationInstance = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration();
			if (qBProactiveConfigurationInstance == null)
			{
				return null;
			}
			return Module1.cez(qBProactiveConfigurationInstance.QBProActiveState);
		}

		internal unsafe static sbyte* ceo()
		{
			QBProactive qBProactiveConfigurationInstance = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration();
			if (qBProactiveConfigurationInstance == null)
			{
				return null;
			}
			return Module1.cez(qBProactiveConfigurationInstance.QBProActiveTriggerInterval);
		}

		/// <summary>
		/// Looks for a call driver whose ID matches pstrID, ignoring case; the first match wins. A
		/// null or empty pstrID returns null before the configuration is read. If nothing matches,
		/// cez receives null.
		/// </summary>
		internal unsafe static sbyte* cep(sbyte* pstrID)
		{
			if (pstrID != null && *pstrID != 0)
			{
				QBProactive qBProactiveConfigurationInstance = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration();
				if (qBProactiveConfigurationInstance == null)
				{
					return null;
				}
				string strToCompare = new string(pstrID);
				string currentCallDriverState = null;
				foreach (QBProactiveQBProActiveCallDriver callDriver in qBProactiveConfigurationInstance.QBProActiveCallDrivers)
				{
					if (String.Equals(strToCompare, callDriver.ID, StringComparison.OrdinalIgnoreCase))
					{
						currentCallDriverState = callDriver.CallDriverState;
						break;
					}
				}
				return Module1.cez(currentCallDriverState);
			}
			return null;
		}

		/// <summary>
		/// Returns the matching alert's state through cez; an unknown ID gives cez a null string.
		/// </summary>
		internal unsafe static sbyte* ceq(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.AlertState;
			}
			return Module1.cez(text);
		}

		/// <summary>
		/// Returns the alert's threshold. For the ID "qb_recommended_memory" it instead picks the
		/// multi-user or single-user threshold, according to the mode last set by cey.
		/// </summary>
		internal unsafe static sbyte* cer(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.Threshold;
				if (String.Equals(currentAlert.ID, "qb_recommended_memory", StringComparison.OrdinalIgnoreCase))
				{
					if (AlertsGenerator.IsMultiUserMode)
					{
						text = currentAlert.MultiUserThreshold;
					}
					else
					{
						text = currentAlert.SingleUserThreshold;
					}
				}
			}
			return Module1.cez(text);
		}

		/// <summary>
		/// Same choice as cer, but for the alert type: the memory alert picks MultiUserType or
		/// SingleUserType by mode.
		/// </summary>
		internal unsafe static sbyte* ces(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.Type;
				if (String.Equals(currentAlert.ID, "qb_recommended_memory", StringComparison.OrdinalIgnoreCase))
				{
					if (AlertsGenerator.IsMultiUserMode)
					{
						text = currentAlert.MultiUserType;
					}
					else
					{
						text = currentAlert.SingleUserType;
					}
				}
			}
			return Module1.cez(text);
		}

		internal unsafe static sbyte* cet(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.RemindMeLaterInterval;
			}
			return Module1.cez(text);
		}

		internal unsafe static sbyte* ceu(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.DialogMinHeight;
			}
			return Module1.cez(text);
		}

		internal unsafe static sbyte* cev(sbyte* pstrID)
		{
			string text = null;
			QBProactiveAlert currentAlert = FindAlert(pstrID);
			if (currentAlert != null)
			{
				text = currentAlert.DialogTitle;
			}
			return Module1.cez(text);
		}

		/// <summary>
		/// Linear search of QBProactiveAlerts comparing IDs while ignoring case, returning the
		/// first match. It returns null for a null or empty pstrID, a missing configuration, an
		/// empty array, or no match.
		/// </summary>
		internal unsafe static QBProactiveAlert FindAlert(sbyte* pstrID)
		{
			if (pstrID != null && *pstrID != 0)
			{
				QBProactive qBProactiveConfigurationInstance = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration();
				if (qBProactiveConfigurationInstance == null)
				{
					return null;
				}
				string strToCompare = new string(pstrID);
				QBProactiveAlert[] qBProactiveAlerts = qBProactiveConfigurationInstance.QBProactiveAlerts;
				int num = 0;
				if (0 < qBProactiveAlerts.Length)
				{
					QBProactiveAlert qBProactiveAlert;
					while (true)
					{
						qBProactiveAlert = qBProactiveAlerts[num];
						if (String.Equals(strToCompare, qBProactiveAlert.ID, StringComparison.OrdinalIgnoreCase))
						{
							break;
						}
						num++;
						if (num >= qBProactiveAlerts.Length)
						{
							return null;
						}
					}
					return qBProactiveAlert;
				}
			}
			return null;
		}

		/// <summary>
		/// Asks the alert reader to reload its configuration; the lookups above read it on each
		/// call.
		/// </summary>
		internal static void cex()
		{
			AlertReaderFactory.GetAlertReader().RefreshConfiguration();
		}

		/// <summary>
		/// Sets the process-wide mode that cer and ces use to choose between the multi-user and
		/// single-user values.
		/// </summary>
		internal static void cey([MarshalAs(UnmanagedType.U1)] bool bIsMultiUserMode)
		{
			AlertsGenerator.IsMultiUserMode = bIsMultiUserMode;
		}

		internal unsafe static QBMaintenanceAlertsViewModel* cfa(QBMaintenanceAlertsViewModel* _This, QBMaintenanceAlertsViewModel* _X)
		{
			return _This;
		}

		internal unsafe static QBMaintenanceAlertsViewModel* cfd(QBMaintenanceAlertsViewModel* _This)
		{
			return _This;
		}

		internal unsafe static void cfe(QBMaintenanceAlertsViewModel* _This)
		{
		}

		/// <summary>
		/// Reads the wrapper pointer from the first 4 bytes. When it is not null, the wrapper's
		/// handle is freed through cfl and then the wrapper is deleted; a null pointer does
		/// nothing.
		/// </summary>
		internal unsafe static void cfh(QBMaintenanceAlertsViewModelEventWrapper* _This)
		{
			QBMaintenanceAlertsViewModelEventsWrapper* wrapper = (QBMaintenanceAlertsViewModelEventsWrapper*)(*(int*)_This);
			if (wrapper != null)
			{
				Module1.cfl((dt*)wrapper);
				Module1.delete(wrapper);
			}
		}

		internal unsafe static void* cfi(QBMaintenanceAlertsViewModelEventsWrapper* _This, uint _Flags)
		{
			Module1.cfl((dt*)_This);
			if ((_Flags & 1) != 0)
			{
				Module1.delete(_This);
			}
			return _This;
		}

		internal unsafe static void cfj(QBMaintenanceAlertsViewModelEventsWrapper* _This)
		{
			Module1.cfl((dt*)_This);
		}

		/// <summary>
		/// Same empty-handle pattern as ced: cfm later sets the target, and cfl frees the handle
		/// and zeroes the slot.
		/// </summary>
		[DebuggerStepThrough, SecuritySafeCritical]
		internal unsafe static dt* cfk(dt* _This)
		{
			IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
			*(int*)_This = handle.ToInt32();
			return _This;
		}

		[DebuggerStepThrough, SecurityCritical]
		internal unsafe static void cfl(dt* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Free();
			*(int*)_This = 0;
		}

		[SecurityCritical, DebuggerStepThrough]
		internal unsafe static dt* cfm(dt* _This, QBMaintenanceAlertViewModelEvents _X)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Target = _X;
			return _This;
		}

		/// <summary>
		/// Returns the first 4 bytes of the window object as a window handle.
		/// </summary>
		internal unsafe static HWND__* cfn(QBMaintenanceAlertsWindow* _This)
		{
			return (HWND__*)(*(int*)_This);
		}

		internal unsafe static QBMaintenanceAlertsWindow* cfp(QBMaintenanceAlertsWindow* _This)
		{
			return _This;
		}

		/// <summary>
		/// cfr stores the flag in vh and cfs returns it; nothing else is read or written.
		/// </summary>
		internal static void cfr([MarshalAs(UnmanagedType.U1)] bool isRunning)
		{
			vh = isRunning;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool cfs()
		{
			return vh;
		}

		internal static void cft()
		{
			HostWinAlertMap.ClearAll();
		}

		/// <summary>
		/// Creates a managed transaction, wraps it in 4 bytes from new, and stores the wrapper
		/// pointer in _This. If any of the 14 text pointers is null, no field is set and
		/// ObjectConstructed is set to false. If any conversion throws, the exception is caught and
		/// ObjectConstructed is set to false. In both cases _This keeps the wrapper.
		/// </summary>
		internal unsafe static QBTransaction* cfw(QBTransaction* _This, char* txnType, char* qbUniqueID, char* refNum, char* fullName, char* amount, char* balanceRemaining, char* txnDate, char* dueDate, char* contact, char* paid, char* memoString, char* qtyBuiltString, char* accountFrom, char* accountTo)
		{
			QBTransactionWrapper* memory;
			QBTransactionWrapper* wrapper;
			*(int*)_This = 0;
			QBCalendar.Model.QBTransaction qBTransaction = new QBCalendar.Model.QBTransaction();
			if (qBTransaction != null)
			{
				memory = (QBTransactionWrapper*)Module1.@new(4);
				bool flag = false;
				try
				{
					if (memory != null)
					{
						wrapper = Module1.cfv(memory, qBTransaction);
					}
					else
					{
						wrapper = null;
					}
					flag = true;
				}
				finally
				{
					if (!flag)
					{
						Module1.delete((void*)memory);
					}
				}
				*(int*)_This = (int)wrapper;
				if (wrapper != null)
				{
					if (txnType != null && qbUniqueID != null && refNum != null && fullName != null && amount != null && balanceRemaining != null && txnDate != null && dueDate != null && contact != null && paid != null && memoString != null && qtyBuiltString != null && accountFrom != null && accountTo != null)
					{
						try
						{
							Module1.chj((dk*)(*(int*)_This)).TxnTypeStr = new string(txnType);
							Module1.chj((dk*)(*(int*)_This)).QBUniqueID = new string(qbUniqueID);
							Module1.chj((dk*)(*(int*)_This)).ReferenceNumber = new string(refNum);
							Module1.chj((dk*)(*(int*)_This)).FullName = new string(fullName);
							Module1.chj((dk*)(*(int*)_This)).Amount = new string(amount);
							Module1.chj((dk*)(*(int*)_This)).BalanceRemaining = new string(balanceRemaining);
							Module1.chj((dk*)(*(int*)_This)).TxnDateStr = new string(txnDate);
							Module1.chj((dk*)(*(int*)_This)).DueDateStr = new string(dueDate);
							Module1.chj((dk*)(*(int*)_This)).Contact = new string(contact);
							Module1.chj((dk*)(*(int*)_This)).PaidStr = new string(paid);
							Module1.chj((dk*)(*(int*)_This)).MemoString = new string(memoString);
							Module1.chj((dk*)(*(int*)_This)).QtyBuiltString = new string(qtyBuiltString);
							Module1.chj((dk*)(*(int*)_This)).AccountName = new string(accountFrom);
							Module1.chj((dk*)(*(int*)_This)).AccountTo = new string(accountTo);
						}
						catch (Exception)
						{
							Module1.chj((dk*)(*(int*)_This)).ObjectConstructed = false;
						}
						return _This;
					}
					Module1.chj((dk*)wrapper).ObjectConstructed = false;
					return _This;
				}
				// Reached only when the wrapper pointer is null; the mark goes on the local
				// object, which no wrapper holds.
				qBTransaction.ObjectConstructed = false;
			}
			return _This;
		}

		/// <summary>
		/// Adopts an existing wrapper pointer without copying it; cfx will later free that wrapper.
		/// </summary>
		internal unsafe static QBTransaction* cfw(QBTransaction* _This, QBTransactionWrapper* pQBTransaction)
		{
			*(int*)_This = (int)pQBTransaction;
			return _This;
		}

		/// <summary>
		/// Frees the wrapper's handle through chh and deletes the wrapper; a null slot does
		/// nothing.
		/// </summary>
		internal unsafe static void cfx(QBTransaction* _This)
		{
			QBTransactionWrapper* wrapper = (QBTransactionWrapper*)(*(int*)_This);
			if (wrapper != null)
			{
				Module1.chh((dk*)wrapper);
				Module1.delete(wrapper);
			}
		}

		internal unsafe static void* cfy(QBTransactionWrapper* _This, uint _Flags)
		{
			Module1.chh((dk*)_This);
			if ((_Flags & 1) != 0)
			{
				Module1.delete(_This);
			}
			return _This;
		}

		internal unsafe static void cfz(QBTransactionWrapper* _This)
		{
			Module1.chh((dk*)_This);
		}

		/// <summary>
		/// Each setter from here through che converts one zero-terminated UTF-16 text into a
		/// managed string. It writes that string to one property of the transaction reached through
		/// the wrapper's handle, so _This must hold a live wrapper.
		/// </summary>
		internal unsafe static void cgc(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).TxnTypeStr = new string(value);
		}

		internal unsafe static void cge(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).QBUniqueID = new string(value);
		}

		internal unsafe static void cgg(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).ReferenceNumber = new string(value);
		}

		internal unsafe static void cgi(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).FullName = new string(value);
		}

		internal unsafe static void cgk(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).Notes = new string(value);
		}

		internal unsafe static void cgm(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).Amount = new string(value);
		}

		internal unsafe static void cgo(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).BalanceRemaining = new string(value);
		}

		internal unsafe static void cgq(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).Contact = new string(value);
		}

		internal unsafe static void cgs(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).TxnDateStr = new string(value);
		}

		internal unsafe static void cgu(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).DueDateStr = new string(value);
		}

		internal unsafe static void cgw(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).PaidStr = new string(value);
		}

		internal unsafe static void cgy(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).MemoString = new string(value);
		}

		internal unsafe static void cha(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).QtyBuiltString = new string(value);
		}

		internal unsafe static void chc(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).AccountName = new string(value);
		}

		internal unsafe static void che(QBTransaction* _This, char* value)
		{
			Module1.chj((dk*)(*(int*)_This)).AccountTo = new string(value);
		}

		/// <summary>
		/// Same empty-handle pattern: chi sets the target, chj reads it, and chh frees the handle
		/// and zeroes the slot.
		/// </summary>
		[SecuritySafeCritical, DebuggerStepThrough]
		internal unsafe static dk* chg(dk* _This)
		{
			IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
			*(int*)_This = handle.ToInt32();
			return _This;
		}

		[DebuggerStepThrough, SecurityCritical]
		internal unsafe static void chh(dk* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Free();
			*(int*)_This = 0;
		}

		[DebuggerStepThrough, SecurityCritical]
		internal unsafe static dk* chi(dk* _This, QBCalendar.Model.QBTransaction _X)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Target = _X;
			return _This;
		}

		[SecuritySafeCritical]
		internal unsafe static QBCalendar.Model.QBTransaction chj(dk* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			return (QBCalendar.Model.QBTransaction)handle.Target;
		}

		internal unsafe static QuickSetupTasksViewModel* chk(QuickSetupTasksViewModel* _This, QuickSetupTasksViewModel* _X)
		{
			return _This;
		}

		internal unsafe static QuickSetupTasksViewModel* chl(QuickSetupTasksViewModel* _This)
		{
			return _This;
		}

		internal unsafe static void chm(QuickSetupTasksViewModel* _This)
		{
		}

		/// <summary>
		/// Capacity at offset 20 decides where the text lives. At 16 or more, the first 4 bytes
		/// point to a heap buffer; below that, the bytes are inline. For example, capacity 15 reads
		/// inline and capacity 31 follows the pointer.
		/// </summary>
		internal unsafe static void chn(QuickSetupTasksViewModel* _This, std.@string* xmlData)
		{
			sbyte* xmlText;
			if (16u <= (uint)(*(int*)((byte*)xmlData + 20)))
			{
				xmlText = (sbyte*)(*(int*)xmlData);
			}
			else
			{
				xmlText = (sbyte*)xmlData;
			}
			QuickSetupViewModel.Instance.ADRContent = new string(xmlText);
		}

		/// <summary>
		/// Applies the inline-or-heap test from chn to each of four strings and stores them on the
		/// shared QuickSetupViewModel instance. It then stores isExpressSetup in showWarn, which
		/// chp reads back.
		/// </summary>
		internal unsafe static void cho(QuickSetupTasksViewModel* _This, std.@string* sku, std.@string* flavor, std.@string* defaultFilePath, std.@string* defaultCountry, [MarshalAs(UnmanagedType.U1)] bool isExpressSetup)
		{
			sbyte* countryText;
			sbyte* filePathText;
			sbyte* flavorText;
			sbyte* skuText;
			if (16u <= (uint)(*(int*)((byte*)sku + 20)))
			{
				skuText = (sbyte*)(*(int*)sku);
			}
			else
			{
				skuText = (sbyte*)sku;
			}
			QuickSetupViewModel.Instance.SKU = new string(skuText);
			if (16u <= (uint)(*(int*)((byte*)flavor + 20)))
			{
				flavorText = (sbyte*)(*(int*)flavor);
			}
			else
			{
				flavorText = (sbyte*)flavor;
			}
			QuickSetupViewModel.Instance.flavor = new string(flavorText);
			if (16u <= (uint)(*(int*)((byte*)defaultFilePath + 20)))
			{
				filePathText = (sbyte*)(*(int*)defaultFilePath);
			}
			else
			{
				filePathText = (sbyte*)defaultFilePath;
			}
			QuickSetupViewModel.Instance.defaultFilePath = new string(filePathText);
			if (16u <= (uint)(*(int*)((byte*)defaultCountry + 20)))
			{
				countryText = (sbyte*)(*(int*)defaultCountry);
			}
			else
			{
				countryText = (sbyte*)defaultCountry;
			}
			QuickSetupViewModel.Instance.defaultCountry = new string(countryText);
			QuickSetupViewModel.Instance.showWarn = isExpressSetup;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static bool chp(QuickSetupTasksViewModel* _This)
		{
			return QuickSetupViewModel.Instance.showWarn;
		}

		internal unsafe static QuickSetupWindow* chq(QuickSetupWindow* _This, QuickSetupWindow* _X)
		{
			return _This;
		}

		internal unsafe static QuickSetupWindow* chr(QuickSetupWindow* _This)
		{
			return _This;
		}

		/// <summary>
		/// Creates the control with the parent handle, and places and sizes it from the given
		/// pixels. It sets the parent as the owner through WindowInteropHelper, then blocks in
		/// ShowDialog until the window closes. It returns the parent unchanged.
		/// </summary>
		internal unsafe static HWND__* cht(HWND__* parent, int x, int y, int width, int height)
		{
			IntPtr intPtr = new IntPtr((void*)parent);
			ESIMainUserControl owner = new ESIMainUserControl(intPtr);
			owner.Top = (double)(y);
			owner.Left = (double)(x);
			owner.Width = (double)(width);
			owner.Height = (double)(height);
			WindowInteropHelper owner1 = new WindowInteropHelper(owner);
			IntPtr intPtr1 = new IntPtr((void*)parent);
			owner1.Owner = intPtr1;
			owner.ShowDialog();
			return parent;
		}

		internal unsafe static HWND__* chu()
		{
			return vi;
		}

		/// <summary>
		/// Copies only the 4-byte slot at offset 4. Afterwards both objects name the same handle,
		/// so only one of them may free it.
		/// </summary>
		internal unsafe static RecommendationInterop* chw(RecommendationInterop* _This, RecommendationInterop* _X)
		{
			*(int*)((byte*)_This + 4) = *(int*)((byte*)_X + 4);
			return _This;
		}

		internal unsafe static void* cid(RecommendationsWrapper* _This, uint _Flags)
		{
			Module1.civ((jc*)_This);
			if ((_Flags & 1) != 0)
			{
				Module1.delete(_This);
			}
			return _This;
		}

		internal unsafe static void cie(RecommendationsWrapper* _This)
		{
			Module1.civ((jc*)_This);
		}

		/// <summary>
		/// ciq, cir and cis each read the Recommendation through the handle at offset 4, and fail
		/// if that handle has been freed.
		/// </summary>
		internal unsafe static float ciq(RecommendationInterop* _This)
		{
			return Module1.ciw((jc*)(*(int*)((byte*)_This + 4))).Score;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static bool cir(RecommendationInterop* _This)
		{
			return Module1.ciw((jc*)(*(int*)((byte*)_This + 4))).Takeover;
		}

		internal unsafe static void cis(RecommendationInterop* _This)
		{
			Module1.ciw((jc*)(*(int*)((byte*)_This + 4))).OnClick();
		}

		/// <summary>
		/// Compares the new size with the size at offset 16. If it is not larger, bls gets the new
		/// size and uint.MaxValue. If it is larger, cjb gets the difference and 0: size 10 to 12
		/// passes 2, and size 10 to 4 passes 4 to bls.
		/// </summary>
		internal unsafe static void ciu(std.@string* _This, uint _Newsize)
		{
			uint oldSize = (uint)(*(int*)((byte*)_This + 16));
			if (_Newsize <= oldSize)
			{
				Module1.bls(_This, _Newsize, uint.MaxValue);
			}
			else
			{
				Module1.cjb(_This, _Newsize - oldSize, 0);
			}
		}

		[SecurityCritical, DebuggerStepThrough]
		internal unsafe static void civ(jc* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			handle.Free();
			*(int*)_This = 0;
		}

		[SecuritySafeCritical]
		internal unsafe static Intuit.FenriVex.RecommendationsLib.Consumer.Recommendation ciw(jc* _This)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
			return (Intuit.FenriVex.RecommendationsLib.Consumer.Recommendation)handle.Target;
		}

		/// <summary>
		/// Stores the result of cvs for the requested size in the first slot; ciy later passes that
		/// same value to cvp.
		/// </summary>
		internal unsafe static msclr.interop.details.je* cix(msclr.interop.details.je* _This, uint _size)
		{
			*(int*)_This = (int)Module1.cvs(_size);
			return _This;
		}

		internal unsafe static void ciy(msclr.interop.details.je* _This)
		{
			Module1.cvp((void*)(*(int*)_This));
		}

		internal unsafe static sbyte* ciz(msclr.interop.details.je* _This)
		{
			return (sbyte*)(*(int*)_This);
		}

		/// <summary>
		/// Returns the stored pointer and zeroes the slot. A later ciy then passes 0 to cvp,
		/// leaving the returned pointer with the caller; ciz reads it without clearing it.
		/// </summary>
		internal unsafe static sbyte* cja(msclr.interop.details.je* _This)
		{
			int buffer = *(int*)_This;
			*(int*)_This = 0;
			return (sbyte*)buffer;
		}
	}
