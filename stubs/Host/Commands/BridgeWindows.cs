using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Host.Recommendations;

namespace Host.Commands
{
    /// <summary>
    /// The bridge (001/002) as the native host drove it for the transaction left pane's invoices, the
    /// sticky note, the To-Do Center, setup, the EasySaver panel, the recommendations and the window
    /// hooks: the host's objects are made on the bridge's heap (Module1.@new), handed to its entries,
    /// read back and destroyed; then the host callbacks the bridge made (FeaturesBridge.dll) are printed.
    /// </summary>
    internal static unsafe class BridgeWindows
    {
        private static readonly string[] InvoiceFields = { "CustomerName", "InvoiceID", "DueDateStr", "AmountStr", "PaidStr", "MasterStr", "DateStr", "VoidStr", "PendingStr" };

        // The host's ItemDTO: a BSTR in each 4-byte slot, the two flags as bytes at 12 and 13.
        private static readonly Dictionary<string, int> ItemFields = new Dictionary<string, int>
        {
            { "ItemParentName", 0 }, { "Name", 4 }, { "Desc", 8 }, { "UOMAbbrv", 16 }, { "ManPartNum", 20 }, { "IncomeAccount", 24 },
            { "PurchaseDesc", 28 }, { "ExpenseAccount", 32 }, { "COGSAccount", 36 }, { "AssetAccount", 40 }, { "PrefVendor", 44 },
            { "PurchaseCost", 48 }, { "Price", 52 }, { "AvgCost", 56 }, { "QtyOnHand", 60 }, { "QtyOnPurchaseOrder", 64 },
            { "QtyOnSalesOrder", 68 }, { "ReorderPoint", 72 }, { "PostURL", 76 }, { "Industry", 80 }, { "LicenseNumber", 84 },
            { "Taxable", 12 }, { "Active", 13 }, { "Sharing", -1 },
        };

        private delegate IntPtr WindowHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);

        [Command("bridge-invoice", "Field=value ... [then Field=value ...]  build a transaction left pane invoice through the bridge (fields " +
            "CustomerName InvoiceID DueDateStr AmountStr PaidStr MasterStr DateStr VoidStr PendingStr; one left out is passed as null), " +
            "change those after 'then' through its setters and print it, e.g. bridge-invoice CustomerName=Ann InvoiceID=7 DueDateStr=2026-01-31 " +
            "AmountStr=5 PaidStr=0 then PaidStr=1")]
        private static int Invoice(string[] args)
        {
            int then = Array.IndexOf(args, "then");
            Dictionary<string, string> fields = Fields(then < 0 ? args : args.Take(then), InvoiceFields);
            Dictionary<string, string> changes = Fields(then < 0 ? new string[0] : args.Skip(then + 1), InvoiceFields);
            if (fields == null || changes == null)
                return 2;
            var values = new char*[InvoiceFields.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = fields.ContainsKey(InvoiceFields[i]) ? Wide(fields[InvoiceFields[i]]) : null;
            var h = (Module1.QBInvoiceData*)Module1.@new(4);
            Module1.InvoiceDataConstruct(h, values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8]);
            foreach (KeyValuePair<string, string> change in changes)
            {
                char* value = Wide(change.Value);
                SetInvoiceField(h, change.Key, value);
                Module1.delete(value);
            }
            TransactionLeftPane.Model.QBInvoiceData invoice = Module1.InvoiceRootGet((Module1.eh*)Module1.InvoiceDataGetWrapper(h));
            Console.WriteLine("invoice constructed: " + invoice.ObjectConstructed);
            Console.WriteLine(string.Join(" ", InvoiceFields.Select(f => f + "=" + typeof(TransactionLeftPane.Model.QBInvoiceData).GetProperty(f).GetValue(invoice))));
            Console.WriteLine("due " + Day(invoice.DueDate) + ", dated " + Day(invoice.Date) + ", amount " + invoice.Amount.ToString(CultureInfo.InvariantCulture) +
                ", paid " + invoice.IsPaid + ", void " + invoice.IsVoid + ", pending " + invoice.IsPending);
            Console.WriteLine("followed (WPF): the transaction left pane that TransactionLeftPaneLoadInvoice hands it to");
            Module1.InvoiceDataDestroy(h);
            Module1.delete(h);
            foreach (char* value in values)
                Module1.delete(value);
            return 0;
        }

        private static void SetInvoiceField(Module1.QBInvoiceData* h, string field, char* value)
        {
            switch (field)
            {
                case "CustomerName": Module1.InvoiceDataSetCustomerName(h, value); break;
                case "InvoiceID": Module1.InvoiceDataSetInvoiceId(h, value); break;
                case "DueDateStr": Module1.InvoiceDataSetDueDate(h, value); break;
                case "AmountStr": Module1.InvoiceDataSetAmount(h, value); break;
                case "PaidStr": Module1.InvoiceDataSetPaid(h, value); break;
                case "MasterStr": Module1.InvoiceDataSetMaster(h, value); break;
                case "DateStr": Module1.InvoiceDataSetDate(h, value); break;
                case "VoidStr": Module1.InvoiceDataSetVoid(h, value); break;
                default: Module1.InvoiceDataSetPending(h, value); break;
            }
        }

        private static string Day(DateTime date)
        {
            return date == DateTime.MaxValue ? "(no date)" : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        [Command("bridge-sticky-note", "TEXT X,Y,WIDTH,HEIGHT  give the sticky note its text and place through the bridge, close it and print what the note holds, e.g. bridge-sticky-note \"Call the bank\" 40,60,240,180")]
        private static int StickyNote(string[] args)
        {
            int[] place = args.Length == 2 ? Numbers(args[1], 4) : null;
            if (place == null)
            {
                Console.Error.WriteLine("the note's text and its place as X,Y,WIDTH,HEIGHT are needed");
                return 2;
            }
            Module1.StickyNoteViewModel* h = Module1.cnu((Module1.StickyNoteViewModel*)Module1.@new(4));
            char* text = Wide(args[0]);
            Module1.cnw(h, text);
            Module1.cnx(h, place[0], place[1], place[2], place[3]);
            var note = QBStickyNotes.ViewModel.StickyNoteViewModel.Instance;
            Console.WriteLine("note: " + note.Note);
            Console.WriteLine("window at " + note.StartX + "," + note.StartY + ", " + note.SWidth + "x" + note.SHeight);
            Console.WriteLine("followed (WPF): the note's window (coh) owned by the host's window");
            Module1.coi();
            Module1.cnv(h);
            Module1.delete(h);
            Module1.delete(text);
            Bridge.PrintHostCalls("host: ");
            return 0;
        }

        [Command("bridge-todo", "ARG...  hand the To-Do Center the company file's names and to-dos through the bridge and print what it holds; ARG is " +
            "db:CONNECTION, name:LIST:RECNUM:NAME (LIST 1, 2 or 3), todo:ID:TYPE:ENTITY:NOTE (saved in the host), done:ID (deleted in the host) " +
            "or delete:TYPE:ENTITY:ID (the user deletes it), e.g. bridge-todo name:1:12:Ann todo:1:1:12:call delete:1:12:1")]
        private static int ToDo(string[] args)
        {
            Module1.ToDoCenterViewModel* h = Module1.cop((Module1.ToDoCenterViewModel*)Module1.@new(4));
            Module1.cpt(true);
            Module1.cot(h);
            foreach (string arg in args)
            {
                string[] f = arg.Split(':');
                int n = f[0] == "todo" || f[0] == "delete" ? 3 : f[0] == "name" ? 2 : f[0] == "done" ? 1 : 0;
                int[] numbers = f.Length > n ? Numbers(string.Join(",", f, 1, n), n) : null;
                string text = string.Join(":", f.Skip(n + 1));
                if (f[0] == "db" && f.Length > 1)
                {
                    char* value = Wide(text);
                    Module1.cos(h, value);
                    Module1.delete(value);
                }
                else if (f[0] == "name" && numbers != null && numbers[0] >= 1 && numbers[0] <= 3)
                {
                    char* name = Wide(text);
                    var entity = Module1.ConstructToDoQbEntityWrapper((Module1.ToDoQbEntityWrapper*)Module1.@new(4), numbers[1], name, false);
                    if (numbers[0] == 1)
                        Module1.cox(h, entity);
                    else if (numbers[0] == 2)
                        Module1.coy(h, entity);
                    else
                        Module1.coz(h, entity);
                    Module1.delete(entity);
                    Module1.delete(name);
                }
                else if ((f[0] == "todo" || f[0] == "done") && numbers != null)
                {
                    char* note = Wide(text);
                    var toDo = Module1.ConstructToDoModelWrapper((Module1.ToDoModelWrapper*)Module1.@new(4), numbers[0], n == 3 ? numbers[1] : 0, n == 3 ? numbers[2] : 0, note);
                    if (f[0] == "todo")
                        Module1.cov(h, toDo);
                    else
                        Module1.cow(h, toDo);
                    Module1.delete(toDo);
                    Module1.delete(note);
                }
                else if (f[0] == "delete" && numbers != null)
                {
                    sbyte* type = Ansi(f[1]), entity = Ansi(f[2]), id = Ansi(f[3]);
                    Module1.cor(h, type, entity, id);
                    Module1.delete(type);
                    Module1.delete(entity);
                    Module1.delete(id);
                }
                else
                {
                    Console.Error.WriteLine("not a to-do argument: " + arg);
                    return 2;
                }
            }
            var repository = ToDoCenter.Model.ToDoRepository.Instance;
            Console.WriteLine("company file open: " + repository.IsCompanyFileOpen + ", database: " + repository.DbConnectionString + ", To-Do Center running: " + Module1.cpu());
            foreach (string list in new[] { "1", "2", "3" })
                foreach (var entity in ToDoCenter.DataAccess.EntityFactory.GetEntityLoader(list).Entities.Values)
                    Console.WriteLine("name " + list + ":" + entity.RecNum + " " + entity.QbEntityName);
            foreach (var toDo in repository.ToDos)
                Console.WriteLine("to-do " + toDo.ToDoID + " of " + toDo.EntityType + ":" + toDo.EntityID + ": " + toDo.Note);
            Module1.cpe();
            Module1.cou(h);
            Module1.cpt(false);
            Module1.coq(h);
            Module1.delete(h);
            return 0;
        }

        [Command("bridge-setup", "Field=value ...  give the setup tasks, the express setup and the home base their data through the bridge and print it; " +
            "fields Contacts=CUSTOMERS,VENDORS,EMPLOYEES Accounts=BANK,CARD Items=SERVICE,NONINVENTORY,INVENTORY Place=X,Y,W,H " +
            "Check=ACCOUNT,... (checked against the company file's accounts) SKU Flavor FilePath Country Express=true|false ADR=TEXT and the " +
            "home base's company fields (CompName CompPhoneNum QBLicenseNum ...), e.g. bridge-setup Contacts=12,4,2 Check=Savings SKU=pro CompName=Acme")]
        private static int SetupTasks(string[] args)
        {
            string[] company = typeof(QBHomeBase.ViewModel.CompanyInfo).GetProperties().Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToArray();
            Dictionary<string, string> fields = Fields(args, new[] { "Contacts", "Accounts", "Items", "Place", "Check", "SKU", "Flavor", "FilePath", "Country", "Express", "ADR" }.Concat(company).ToArray());
            if (fields == null)
                return 2;
            int[] contacts = Numbers(Field(fields, "Contacts", "0,0,0"), 3), accounts = Numbers(Field(fields, "Accounts", "0,0"), 2);
            int[] items = Numbers(Field(fields, "Items", "0,0,0"), 3), place = Numbers(Field(fields, "Place", "0,0,0,0"), 4);
            bool express;
            if (contacts == null || accounts == null || items == null || place == null || !bool.TryParse(Field(fields, "Express", "false"), out express))
            {
                Console.Error.WriteLine("Contacts, Items (3), Accounts (2) and Place (4) take numbers separated by commas, Express true or false");
                return 2;
            }

            Module1.SetUpTasksViewModel* tasks = Module1.cks((Module1.SetUpTasksViewModel*)Module1.@new(4));
            Module1.cku(tasks, contacts[0], contacts[1], contacts[2]);
            Module1.ckv(tasks, accounts[0], accounts[1]);
            Module1.ckw(tasks, items[0], items[1], items[2]);
            char* names = Wide(File.ReadAllText(Interop.HostData.PathOf("setup/accountnames.xml")));
            Module1.cky(tasks, names);
            Module1.delete(names);
            Module1.cla(tasks, place[0], place[1], place[2], place[3]);
            var view = SetUp.ViewModel.SetUpTasksWPFViewModel.Instance;
            Console.WriteLine("setup tasks: customers " + view.Customers + ", vendors " + view.Vendors + ", employees " + view.Employees +
                "; bank accounts " + view.BankAccounts + ", credit cards " + view.CreditCardAccounts + "; service items " + view.ServiceItems +
                ", non-inventory " + view.NonInventoryItems + ", inventory " + view.InventoryItems + "; window at " + view.StartX + "," + view.StartY + ", " + view.SWidth + "x" + view.SHeight);
            foreach (string account in Field(fields, "Check", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Console.WriteLine("account '" + account + "': " + (SetUp.Utils.Utility.IsValidAccntName(account) ? "free" : SetUp.Resources.Resource.errMsgAccntNameExistsInQB));
            Module1.ckt(tasks);
            Module1.delete(tasks);

            SetQuickSetupState(Field(fields, "SKU", ""), Field(fields, "Flavor", ""), Field(fields, "FilePath", ""), Field(fields, "Country", ""), express, Field(fields, "ADR", null));
            if (fields.ContainsKey("ADR"))
                Console.WriteLine("express setup interview: " + SetUp.ViewModel.QuickSetupViewModel.Instance.ADRContent);

            var info = new XElement("CompanyInfo", company.Where(fields.ContainsKey).Select(name => new XElement(name, fields[name])));
            std.@string* text = StdString(info.ToString(SaveOptions.DisableFormatting));
            Module1.HomeBaseInit(text);
            Free(text);
            QBHomeBase.ViewModel.CompanyInfo read = QBHomeBase.ViewModel.HomeBaseViewModel.Instance._cmpInfo;
            Console.WriteLine("home base company: " + string.Join(", ", company.Select(name => name + "=" + typeof(QBHomeBase.ViewModel.CompanyInfo).GetProperty(name).GetValue(read)).Where(pair => !pair.EndsWith("="))));
            Console.WriteLine("followed (WPF): the setup window (cll, ShowSetupWindow) and the express setup interview (cht)");
            return 0;
        }

        /// <summary>
        /// The express setup state as the host hands it over (cho; chn when it has the interview's
        /// content), printed as the bridge reads it back (chp).
        /// </summary>
        internal static void SetQuickSetupState(string sku, string flavor, string filePath, string country, bool express, string adr)
        {
            Module1.QuickSetupTasksViewModel* h = Module1.chl((Module1.QuickSetupTasksViewModel*)Module1.@new(4));
            std.@string* skuText = StdString(sku), flavorText = StdString(flavor), pathText = StdString(filePath), countryText = StdString(country);
            Module1.cho(h, skuText, flavorText, pathText, countryText, express);
            if (adr != null)
            {
                std.@string* adrText = StdString(adr);
                Module1.chn(h, adrText);
                Free(adrText);
            }
            var state = SetUp.ViewModel.QuickSetupViewModel.Instance;
            Console.WriteLine("SKU={0} flavor={1} defaultFilePath={2} defaultCountry={3} showWarn={4}",
                state.SKU, state.flavor, state.defaultFilePath, state.defaultCountry, Module1.chp(h));
            Free(skuText);
            Free(flavorText);
            Free(pathText);
            Free(countryText);
            Module1.chm(h);
            Module1.delete(h);
        }

        [Command("bridge-easysaver", "Field=value ...  hand an item and the company's data to the EasySaver panel through the bridge (UpdateData) and print its view model; " +
            "fields ItemParentName Name Desc UOMAbbrv ManPartNum IncomeAccount PurchaseDesc ExpenseAccount COGSAccount AssetAccount PrefVendor PurchaseCost Price " +
            "AvgCost QtyOnHand QtyOnPurchaseOrder QtyOnSalesOrder ReorderPoint PostURL Industry LicenseNumber, Taxable=1 Active=1, Sharing=0 (data sharing off), " +
            "e.g. bridge-easysaver Name=Widget Price=12.50 Industry=Retail")]
        private static int EasySaver(string[] args)
        {
            Dictionary<string, string> fields = Fields(args, ItemFields.Keys);
            if (fields == null)
                return 2;
            var dto = (Module1.ItemDTO*)Module1.@new(88);
            foreach (KeyValuePair<string, string> field in fields)
            {
                int offset = ItemFields[field.Key];
                if (offset == 12 || offset == 13)
                    *((byte*)dto + offset) = (byte)(field.Value == "1" ? 1 : 0);
                else if (offset >= 0)
                    fixed (char* value = field.Value)
                        *(int*)((byte*)dto + offset) = (int)Module1.SysAllocString(value);
            }
            // The panel's view model belongs to the host window it sits in.
            var hostWindow = (HWND__*)0x10010;
            Module1.UpdateData(hostWindow, dto, Field(fields, "Sharing", "1") == "0" ? 0 : 1);
            var viewModel = global::EasySaver.Globals.GetViewModel((IntPtr)hostWindow);
            Console.WriteLine("post to: " + viewModel.PostURL);
            if (viewModel.Data.ItemList == null)
                Console.WriteLine("data sharing off: no item or company data");
            else
            {
                foreach (var variable in viewModel.Data.AceVariableList)
                    Console.WriteLine(variable.name + " = " + variable.value);
                Intuit.Sb.Cdm.Item item = viewModel.Data.ItemList[0];
                Console.WriteLine("item " + item.Name + " (parent '" + item.ItemParentName + "'): " + item.Desc + "; purchase: " + item.PurchaseDesc + "; part " + item.ManPartNum + ", unit '" + item.UOMAbbrv + "', active " + item.Active + ", taxable " + item.Taxable);
                Console.WriteLine("accounts: income '" + item.IncomeAccountRef.AccountName + "', expense '" + item.ExpenseAccountRef.AccountName + "', COGS '" + item.COGSAccountRef.AccountName + "', asset '" + item.AssetAccountRef.AccountName + "'; vendor '" + item.PrefVendorRef.VendorName + "'");
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "price {0}, purchase cost {1}, average cost {2}; on hand {3}, on purchase orders {4}, on sales orders {5}, reorder at {6}",
                    item.Item1.Amount, item.PurchaseCost.Amount, item.AvgCost.Amount, item.QtyOnHand, item.QtyOnPurchaseOrder, item.QtyOnSalesOrder, item.ReorderPoint));
            }
            Console.WriteLine("followed (WPF): the recommended-products panel (ShowWindow)");
            Module1.FreeViewModels();
            foreach (KeyValuePair<string, int> field in ItemFields.Where(f => f.Value >= 0 && f.Value != 12 && f.Value != 13))
                Module1.SysFreeString((char*)*(int*)((byte*)dto + field.Value));
            Module1.delete(dto);
            return 0;
        }

        [Command("bridge-recommendations", "ACCESS_POINT [CLICK]  load the access point's recommendations through the bridge, read each back (score, takeover) " +
            "and click the CLICKth (from 1), e.g. bridge-recommendations 21 1")]
        private static int Recommendations(string[] args)
        {
            int click = 0;
            if (args.Length == 0 || args.Length > 1 && !int.TryParse(args[1], out click))
            {
                Console.Error.WriteLine("an access point id is needed, and the number of the recommendation to click, e.g. 21 1");
                return 2;
            }
            using (FingerPrintsService service = RecommendationsCommands.StartService())
            {
                Module1.InitializeRecommendations();
                std.@string* accessPoint = StdString(args[0]);
                var library = Module1.cje((Module1.RecommendationLibInterop*)Module1.@new(28), accessPoint);
                Free(accessPoint);
                var list = (Module1.jg*)Module1.@new(12);
                Console.WriteLine("access point " + args[0] + ": " + Module1.LoadRecommendations(library, list) + " recommendation(s)");
                // The vector's elements: 4-byte addresses from the one at +0 on.
                int* items = (int*)*(int*)list;
                uint count = Module1.cjp(list);
                for (int i = 0; i < count; i++)
                {
                    var item = (Module1.RecommendationInterop*)items[i];
                    var recommendation = Module1.ciw((Module1.jc*)*(int*)((byte*)item + 4));
                    Console.WriteLine((i + 1) + ". " + recommendation.Id + " [" + recommendation.Product + "] score " + Module1.ciq(item).ToString(CultureInfo.InvariantCulture) +
                        (Module1.cir(item) ? ", takeover" : "") + ": " + recommendation.Content);
                }
                int code = 0;
                if (click < 0 || click > count)
                {
                    Console.WriteLine("no recommendation " + click + " to click");
                    code = 1;
                }
                else if (click > 0)
                {
                    Module1.cis((Module1.RecommendationInterop*)items[click - 1]);
                    string feedback;
                    Console.WriteLine(service.Feedback.TryTake(out feedback, 10000) ? "service got feedback: POST " + feedback : "no feedback reached the service");
                }
                for (int i = 0; i < count; i++)
                {
                    Module1.cid((Module1.RecommendationsWrapper*)*(int*)((byte*)items[i] + 4), 1);
                    Module1.delete((void*)items[i]);
                }
                Module1.delete(items);
                Module1.delete(list);
                Module1.cjd(library);
                Module1.delete(library);
                return code;
            }
        }

        [Command("bridge-window-hook", "WINDOW MESSAGE...  send messages to a bridge window's hook as its window would and print what the hook did; WINDOW is lead, " +
            "leadform, attach, doccenter, minidoc, payment, calendar or diagnostics; MESSAGE is destroy, setfocus, close or a registered HAP id message " +
            "(DocWindowsHapId, LeadWindowsHapId, WindowsHapId, CalendarWindowsHapId), e.g. bridge-window-hook payment WindowsHapId destroy")]
        private static int Hook(string[] args)
        {
            WindowHook hook;
            Action<bool> setRunning = null;
            Func<bool> running = null;
            Func<string> hapId = null;
            switch (args.Length == 0 ? "" : args[0])
            {
                case "lead": hook = Module1.LeadWindowProc; setRunning = Module1.SetLeadCenterRunning; running = Module1.IsLeadWindowOpen; hapId = LeadCenter.ViewModel.LeadCenterViewModel.Instance.getHapID; break;
                case "leadform": hook = Module1.LeadFormWindowProc; break;
                case "attach": hook = Module1.AttachDialogWndProc; hapId = DocCenterUI.ViewModel.AttachDialogViewModel.Instance.GetHapID; break;
                case "doccenter": hook = Module1.DocCenterWndProc; setRunning = Module1.SetDocCenterRunning; running = Module1.IsDocCenterRunning; hapId = DocCenterUI.ViewModel.DocCenterViewModel.Instance.GetHapID; break;
                case "minidoc": hook = Module1.MiniDocCenterWindowHook; break;
                case "payment": hook = Module1.PaymentCenterWndProc; setRunning = Module1.SetPaymentCenterRunning; running = Module1.IsPaymentCenterRunning; hapId = PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.getHapID; break;
                case "calendar": hook = Module1.CalendarWindowHook; setRunning = Module1.SetCalendarRunning; running = Module1.IsCalendarRunning; hapId = QBCalendar.ViewModel.CalendarViewModel.Instance.GetHapID; break;
                case "diagnostics": hook = Module1.DiagnosticsWindowHook; setRunning = Module1.SetDiagnosticsRunning; running = Module1.IsDiagnosticsRunning; break;
                default:
                    Console.Error.WriteLine("which window: lead, leadform, attach, doccenter, minidoc, payment, calendar or diagnostics");
                    return 2;
            }
            setRunning?.Invoke(true);
            if (hapId != null)
                Console.WriteLine(args[0] + " window's HAP id: " + hapId());
            // The host's buffer for an answer: zero-filled, room for 63 characters and the end.
            char* buffer = (char*)Module1.@new(128);
            foreach (string name in args.Skip(1))
            {
                int message = MessageId(name);
                if (message == 0)
                {
                    Console.Error.WriteLine("not a message: " + name);
                    return 2;
                }
                bool handled = false;
                hook(IntPtr.Zero, message, IntPtr.Zero, (IntPtr)buffer, ref handled);
                Console.WriteLine(name + " (" + message + "): " + (message < 0xC000 ? "sent" : *buffer == 0 ? "not answered" : "answered '" + new string(buffer) + "'") +
                    (running == null ? "" : ", running " + running()));
                buffer[0] = '\0';
            }
            Module1.delete(buffer);
            Bridge.PrintHostCalls("host: ");
            return 0;
        }

        private static int MessageId(string name)
        {
            switch (name)
            {
                case "destroy": return 2;
                case "setfocus": return 7;
                case "close": return 16;
                // The host's ids registered by name (FeaturesBridge.dll), which the bridge imports too.
                case "DocWindowsHapId": return Module1.GetDocWindowsHapIdMessage();
                case "LeadWindowsHapId": return Module1.GetLeadWindowsHapIdMessage();
                case "WindowsHapId": return Module1.GetWindowsHapIdMessage();
                case "CalendarWindowsHapId": return Module1.GetCalendarWindowsHapIdMessage();
                default: return 0;
            }
        }

        // Field=value arguments, each of a known field; null (and a message) when one is not.
        private static Dictionary<string, string> Fields(IEnumerable<string> args, ICollection<string> known)
        {
            var fields = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                if (split <= 0 || !known.Contains(arg.Substring(0, split)))
                {
                    Console.Error.WriteLine("not a field=value of " + string.Join(" ", known) + ": " + arg);
                    return null;
                }
                fields[arg.Substring(0, split)] = arg.Substring(split + 1);
            }
            return fields;
        }

        private static string Field(Dictionary<string, string> fields, string name, string otherwise)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : otherwise;
        }

        // count whole numbers separated by commas, else null.
        private static int[] Numbers(string text, int count)
        {
            string[] parts = text.Split(',');
            var numbers = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out numbers[i]))
                    return null;
            return parts.Length == count ? numbers : null;
        }

        // The host's strings, on the bridge's heap (zero-filled, so the end is there).
        internal static char* Wide(string text)
        {
            char* p = (char*)Module1.@new((uint)(text.Length + 1) * 2);
            for (int i = 0; i < text.Length; i++)
                p[i] = text[i];
            return p;
        }

        private static sbyte* Ansi(string text)
        {
            byte[] bytes = Encoding.Default.GetBytes(text + "\0");
            sbyte* p = (sbyte*)Module1.@new((uint)bytes.Length);
            Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
            return p;
        }

        // An MSVC std::string (28 bytes) holding text.
        internal static std.@string* StdString(string text)
        {
            sbyte* ansi = Ansi(text);
            std.@string* s = Module1.AnsiStringConstruct((std.@string*)Module1.@new(28), ansi);
            Module1.delete(ansi);
            return s;
        }

        internal static void Free(std.@string* s)
        {
            Module1.AnsiStringTidy(s);
            Module1.delete(s);
        }
    }
}
