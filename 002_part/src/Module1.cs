/*
 * Turns a native item record, read through a raw pointer at fixed byte offsets, into managed
 * objects for a WPF view hosted inside a native window. ShowWindow creates the host, shows a
 * RecommendedProducts view in it and binds that view to the view model that Globals holds for the
 * parent window's own parent. UpdateData looks up a view model by window handle, sets its post URL
 * and either fills its Data from the record or resets Data to an empty configuration.
 * FreeViewModels releases every view model that Globals holds.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using EasySaver;
using EasySaver.ViewModel;
using Intuit.QBWindows;
using Intuit.Sb.Cdm;

internal partial class Module1
{
	[DllImport("user32.dll", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetParent(HWND__* param1);

	/// <summary>
	/// Each text or number field is a pointer stored at an offset and read as a 32-bit int, so the
	/// layout assumes 4-byte pointers. BSTR_To_String or BSTR_To_Decimal then converts the string
	/// it points to.
	/// </summary>
	internal unsafe static void ItemDTOToItemCDM(ItemDTO* dto, Item cdm)
	{
		Money money = null;
		// Offsets 12 and 13 are single bytes, and any nonzero value counts as true.
		cdm.Active = *((byte*)dto + 13) != 0;
		cdm.Taxable = *((byte*)dto + 12) != 0;
		cdm.AssetAccountRef = new AccountRef();
		cdm.AssetAccountRef.AccountName = BSTR_To_String((char*)*(int*)((byte*)dto + 40));
		cdm.COGSAccountRef = new AccountRef();
		cdm.COGSAccountRef.AccountName = BSTR_To_String((char*)*(int*)((byte*)dto + 36));
		cdm.ExpenseAccountRef = new AccountRef();
		cdm.ExpenseAccountRef.AccountName = BSTR_To_String((char*)*(int*)((byte*)dto + 32));
		cdm.IncomeAccountRef = new AccountRef();
		cdm.IncomeAccountRef.AccountName = BSTR_To_String((char*)*(int*)((byte*)dto + 24));
		cdm.Desc = BSTR_To_String((char*)*(int*)((byte*)dto + 8));
		cdm.AvgCost = new Money();
		// Every decimal gets its Specified flag set to true whatever the source value is, so each
		// one is always marked as present.
		decimal num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 56));
		cdm.AvgCost.Amount = num;
		cdm.AvgCost.AmountSpecified = true;
		// Offset 0 holds the parent item's name and offset 4 the item's own name.
		cdm.ItemParentName = BSTR_To_String((char*)*(int*)dto);
		cdm.Name = BSTR_To_String((char*)*(int*)((byte*)dto + 4));
		cdm.ManPartNum = BSTR_To_String((char*)*(int*)((byte*)dto + 20));
		cdm.PurchaseCost = new Money();
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 48));
		cdm.PurchaseCost.Amount = num;
		cdm.PurchaseCost.AmountSpecified = true;
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 60));
		cdm.QtyOnHand = num;
		cdm.QtyOnHandSpecified = true;
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 64));
		cdm.QtyOnPurchaseOrder = num;
		cdm.QtyOnPurchaseOrderSpecified = true;
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 68));
		cdm.QtyOnSalesOrder = num;
		cdm.QtyOnSalesOrderSpecified = true;
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 72));
		cdm.ReorderPoint = num;
		cdm.ReorderPointSpecified = true;
		cdm.UOMAbbrv = BSTR_To_String((char*)*(int*)((byte*)dto + 16));
		cdm.PrefVendorRef = new VendorRef();
		cdm.PrefVendorRef.VendorName = BSTR_To_String((char*)*(int*)((byte*)dto + 44));
		cdm.PurchaseDesc = BSTR_To_String((char*)*(int*)((byte*)dto + 28));
		// The amount at offset 52 goes into Item1, separate from PurchaseCost at offset 48.
		money = new Money();
		num = BSTR_To_Decimal((char*)*(int*)((byte*)dto + 52));
		money.Amount = num;
		money.AmountSpecified = true;
		cdm.Item1 = money;
	}

	/// <summary>
	/// The result always has exactly two named variables, taken from offsets 80 and 84, and a
	/// one-element item list filled by ItemDTOToItemCDM.
	/// </summary>
	internal unsafe static HTMLWidgetConfiguration EasySaverDTO_To_ViewModel(ItemDTO* dto)
	{
		HTMLWidgetConfiguration hTMLWidgetConfiguration = null;
		HTMLWidgetConfigurationAceVariable industryVariable = null;
		HTMLWidgetConfigurationAceVariable licenseVariable = null;
		Item item = null;
		hTMLWidgetConfiguration = new HTMLWidgetConfiguration();
		hTMLWidgetConfiguration.AceVariableList = new HTMLWidgetConfigurationAceVariable[2];
		industryVariable = new HTMLWidgetConfigurationAceVariable();
		industryVariable.name = "Company.Industry";
		industryVariable.value = BSTR_To_String((char*)*(int*)((byte*)dto + 80));
		hTMLWidgetConfiguration.AceVariableList[0] = industryVariable;
		licenseVariable = new HTMLWidgetConfigurationAceVariable();
		licenseVariable.name = "Application.LicenseNumber";
		licenseVariable.value = BSTR_To_String((char*)*(int*)((byte*)dto + 84));
		hTMLWidgetConfiguration.AceVariableList[1] = licenseVariable;
		hTMLWidgetConfiguration.ItemList = new Item[1];
		item = new Item();
		ItemDTOToItemCDM(dto, item);
		hTMLWidgetConfiguration.ItemList[0] = item;
		return hTMLWidgetConfiguration;
	}

	internal unsafe static HWND__* ShowWindow(HWND__* parent, int x, int y, int width, int height)
	{
		RecommendedProducts recommendedProducts = null;
		QB2WPFBridge qB2WPFBridge = null;
		IntPtr hWnd2 = new IntPtr((void*)parent);
		qB2WPFBridge = new QB2WPFBridge(hWnd2, x, y, width, height);
		recommendedProducts = new RecommendedProducts();
		// The view is shown before its DataContext is assigned below.
		qB2WPFBridge.Show(recommendedProducts);
		IntPtr hostWnd = qB2WPFBridge.GetHostWnd();
		// The view model is looked up by the parent's parent, not by parent. UpdateData looks up
		// by the handle it receives, so it reaches this view model only when given that same outer
		// window.
		HWND__* grandParent = GetParent(parent);
		IntPtr intPtr = new IntPtr((void*)grandParent);
		EasySaverViewModel globals = Globals.GetViewModel(intPtr);
		recommendedProducts.DataContext = globals;
		return (HWND__*)hostWnd.ToPointer();
	}

	internal unsafe static void UpdateData(HWND__* parent, ItemDTO* data, int dataSharing)
	{
		EasySaverViewModel viewFromParentHWND = null;
		IntPtr hWnd = new IntPtr((void*)parent);
		viewFromParentHWND = Globals.GetViewModel(hWnd);
		viewFromParentHWND.PostURL = BSTR_To_String((char*)*(int*)((byte*)data + 76));
		// When sharing is off, the post URL is still set, but no item or company data is copied.
		if (dataSharing != 0)
		{
			viewFromParentHWND.Data = EasySaverDTO_To_ViewModel(data);
		}
		else
		{
			viewFromParentHWND.Data = new HTMLWidgetConfiguration();
		}
	}

	internal static void FreeViewModels()
	{
		Globals.FreeAllViewModels();
	}
}
