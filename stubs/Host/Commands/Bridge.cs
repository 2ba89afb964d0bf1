// Host commands for the bridge (001), one a job: the native host's part. The host's objects whose
// 4-byte slots the bridge fills (items, their wrappers, collections, view models) are blocks of the
// 32-bit process's heap (Module1.@new, stubs/native/crt32.c), and the entries are called in the host's
// order: construct, fill, hand over, read back, destroy. Arguments are operations, VERB or
// VERB:VALUE:..., each followed by its Name=value fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Interop.DataSync;
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient;
using AlertTransaction = LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction;

namespace Host.Commands
{
    internal static unsafe class Bridge
    {
        internal sealed class Op
        {
            public string Verb;
            public string Value = "";
            public Dictionary<string, string> Fields = new Dictionary<string, string>();

            /// <summary>The value's n parts split at ':' (the last keeps the rest).</summary>
            public string[] Parts(int n)
            {
                string[] parts = Value.Split(new[] { ':' }, n);
                return parts.Length == n ? parts : parts.Concat(Enumerable.Repeat("", n - parts.Length)).ToArray();
            }

            public string this[string field]
            {
                get { string value; return Fields.TryGetValue(field, out value) ? value : null; }
            }
        }

        internal static List<Op> Ops(string[] args)
        {
            var ops = new List<Op>();
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                int colon = arg.IndexOf(':');
                if (split > 0 && (colon < 0 || colon > split) && ops.Count > 0)
                    ops[ops.Count - 1].Fields[arg.Substring(0, split)] = arg.Substring(split + 1);
                else
                    ops.Add(new Op { Verb = colon < 0 ? arg : arg.Substring(0, colon), Value = colon < 0 ? "" : arg.Substring(colon + 1) });
            }
            return ops;
        }

        private static readonly List<IntPtr> strings = new List<IntPtr>();

        /// <summary>A wide string on the host's heap; null stays null (a missing string).</summary>
        internal static char* W(string s)
        {
            if (s == null)
                return null;
            char* p = BridgeWindows.Wide(s);
            strings.Add((IntPtr)p);
            return p;
        }

        internal static sbyte* A(string s)
        {
            sbyte* p = (sbyte*)Module1.@new((uint)s.Length + 1);
            for (int i = 0; i <= s.Length; i++)
                p[i] = (sbyte)(i < s.Length ? s[i] : '\0');
            strings.Add((IntPtr)p);
            return p;
        }

        /// <summary>An ANSI text the bridge allocated for the host, who frees it.</summary>
        private static string Take(sbyte* text)
        {
            if (text == null)
                return null;
            string value = new string(text);
            Marshal.FreeHGlobal((IntPtr)text);
            return value;
        }

        /// <summary>
        /// Calls the first of the bridge's entries PREFIX+field(h, value) that takes the host's object
        /// h, with the value in the type the entry takes.
        /// </summary>
        internal static void Set<T>(T* h, string field, string value, params string[] prefixes) where T : unmanaged
        {
            MethodInfo entry = prefixes.SelectMany(p => typeof(Module1).GetMember(p + field, MemberTypes.Method, BindingFlags.Static | BindingFlags.NonPublic)).Cast<MethodInfo>()
                .FirstOrDefault(m => m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType == typeof(T*));
            if (entry == null)
                throw new ArgumentException("the bridge takes no field " + field + " here");
            Type type = entry.GetParameters()[1].ParameterType;
            object arg = type.IsPointer ? (object)(IntPtr)W(value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            entry.Invoke(null, new[] { (IntPtr)h, arg });
        }

        /// <summary>The values an object holds that are set (not null, false or 0).</summary>
        private static string Describe(object o)
        {
            return string.Join(" ", o.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) || p.PropertyType.IsPrimitive)
                .Select(p => new { p.Name, Value = p.GetValue(o) })
                .Where(p => p.Value != null && !p.Value.Equals(false) && !p.Value.Equals(0) && !p.Value.Equals(0L) && !p.Value.Equals((short)0))
                .Select(p => p.Name + "=" + p.Value));
        }

        [DllImport("FeaturesBridge.dll")]
        private static extern IntPtr FeaturesBridgeLog();

        [DllImport("FeaturesBridge.dll")]
        private static extern void FeaturesBridgeSetHiddenAlerts(string alerts);

        /// <summary>Prints what the bridge called back in the host, each after prefix.</summary>
        internal static void PrintHostCalls(string prefix)
        {
            foreach (string call in Marshal.PtrToStringAnsi(FeaturesBridgeLog()).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                Console.WriteLine(prefix + call);
        }

        /// <summary>Prints what the bridge called back in the host, and frees the host's strings.</summary>
        private static int Done()
        {
            PrintHostCalls("host callback: ");
            foreach (IntPtr p in strings)
                Module1.delete((void*)p);
            strings.Clear();
            return 0;
        }

        [Command("bridge-leads", "[lead:ID:NAME[:CUSTOMER]] [contact:CUSTOMER:FIRST:LAST[:primary]] [delete-contact:CUSTOMER:NAME] [remove-at:INDEX] [unconvert:CUSTOMER]...  hand leads and contacts to the Lead Center, e.g. bridge-leads \"lead:1:Lake Supply:40\" \"lead:2:Hill Farm\" contact:40:Ann:Lee contact:40:Bo:Ray:primary remove-at:5")]
        private static int Leads(string[] args)
        {
            var repository = (Module1.LeadRepository*)Module1.@new(4);
            Module1.LeadRepository_Construct(repository);
            Module1.LeadRepository_CoFileOpened(repository);
            Module1.LeadItemCollection* leads = Module1.LeadRepository_GetLeadItems(repository);
            foreach (Op op in Ops(args))
            {
                string[] v = op.Parts(4);
                switch (op.Verb)
                {
                    case "lead":
                        var wrapper = Module1.LeadItemWrapper_Construct((Module1.LeadItemWrapper*)Module1.@new(4), int.Parse(v[0]), W(v[1]), v[2].Length > 0 ? int.Parse(v[2]) : 0);
                        var item = (Module1.LeadItem*)Module1.@new(4);
                        Module1.LeadItem_Construct(item, wrapper);
                        Module1.LeadItemCollection_Add(leads, item);
                        Module1.LeadItem_Destruct(item);
                        Module1.delete(item);
                        break;
                    case "contact": Module1.AddCustomerContact(W(v[1]), W(v[2]), int.Parse(v[0]), v[3] == "primary"); break;
                    case "delete-contact": Module1.DeleteCustomerContact(int.Parse(v[0]), W(op.Parts(2)[1])); break;
                    case "remove-at": Module1.LeadItemCollection_RemoveAt(leads, int.Parse(v[0])); break;
                    case "unconvert": Module1.UnConvertLead(int.Parse(v[0])); break;
                    default: throw new ArgumentException("not a lead operation: " + op.Verb);
                }
            }
            Console.WriteLine("leads: {0} (the host's collection counts {1}), sound: {2}", Module1.GetNumberOfLeads(), Module1.LeadItemCollection_GetCount(leads), Module1.LeadRepository_VerifyOrRebuild(repository, true));
            foreach (LeadCenter.ViewModel.LeadItem lead in LeadCenter.Model.LeadRepository.Instance.LeadItems)
                Console.WriteLine("lead {0} {1}{2}{3}", lead.LeadID, lead.Name,
                    lead.CustomerRecNum == 0 ? "" : " converted to customer " + lead.CustomerRecNum + " (lead " + Module1.LeadRepository_GetConvertedCustomerLeadID(repository, lead.CustomerRecNum) + ", more contacts: " + Module1.RefreshMoreLeadContacts(lead.CustomerRecNum) + ")",
                    lead.Contacts.Count == 0 ? "" : ", contacts: " + string.Join(", ", lead.Contacts));
            Module1.LeadRepository_Destruct(repository);
            Module1.delete(repository);
            return Done();
        }

        internal static readonly string[] TxnFields = { "TxnTypeStr", "QBUniqueID", "ReferenceNumber", "FullName", "EntityID", "Amount", "BalanceRemaining", "TxnDateStr", "DueDateStr", "Contact", "PaidStr", "MemoString", "QtyBuiltString", "AccountName", "AccountTo" };

        /// <summary>
        /// The fields of a transaction the host sends again: those it last sent with the same id (else
        /// those of the one before), changed by the operation's.
        /// </summary>
        private static Dictionary<string, string> Carry(Dictionary<string, Dictionary<string, string>> sent, Dictionary<string, string> last, Op op, string idField)
        {
            Dictionary<string, string> earlier;
            var fields = new Dictionary<string, string>(op[idField] != null && sent.TryGetValue(op[idField], out earlier) ? earlier : last);
            foreach (var field in op.Fields)
                fields[field.Key] = field.Value;
            if (fields.ContainsKey(idField))
                sent[fields[idField]] = fields;
            return fields;
        }

        /// <summary>
        /// The host's alerts-pane transaction: LNPQBTransaction_Construct takes its fifteen strings (a
        /// field not given is a missing string), then the pane's add, update or delete takes it.
        /// </summary>
        internal static AlertTransaction HandAlert(Module1.LeftNavPaneViewModel* pane, string operation, Dictionary<string, string> fields, out bool taken)
        {
            string unknown = fields.Keys.FirstOrDefault(k => !TxnFields.Contains(k) && k != "Notes");
            if (unknown != null)
                throw new ArgumentException("not a field of the host's transaction: " + unknown);
            var f = new char*[TxnFields.Length];
            for (int i = 0; i < f.Length; i++)
                f[i] = fields.ContainsKey(TxnFields[i]) ? W(fields[TxnFields[i]]) : null;
            var item = (LNPQBTransaction*)Module1.@new(4);
            Module1.LNPQBTransaction_Construct(item, f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], f[11], f[12], f[13], f[14]);
            if (fields.ContainsKey("Notes"))
                Module1.LNPQBTransaction_SetNotes(item, W(fields["Notes"]));
            taken = operation == "add" ? Module1.AddAlertTransaction(pane, item)
                : operation == "update" ? Module1.UpdateAlertTransaction(pane, item)
                : Module1.DeleteAlertTransaction(pane, item);
            AlertTransaction transaction = Module1.QBTransactionRoot_Get((QBTransactionRoot*)Module1.LNPQBTransaction_GetWrapper(item));
            Module1.LNPQBTransaction_Destruct(item);
            Module1.delete(item);
            return transaction;
        }

        internal static Module1.LeftNavPaneViewModel* NewLeftPane()
        {
            return Module1.InitLeftNavPaneViewModel((Module1.LeftNavPaneViewModel*)Module1.@new(4));
        }

        internal static int EndLeftPane(Module1.LeftNavPaneViewModel* pane)
        {
            Module1.DestroyLeftNavPaneViewModel(pane);
            Module1.delete(pane);
            return Done();
        }

        [Command("bridge-leftpane", "[add|update|delete Field=value...] [shortcut:TITLE:COMMAND] [balance:ID:NAME:BALANCE] [window:ID:LABEL] [close:LABEL] [report:ID:TYPE:TITLE]...  hand the left pane its alerts (fields as leftpane-transaction, Notes= a to-do's text; one sent again keeps the fields it had, a new one those of the one before), shortcuts, balances, open windows and favorite reports, e.g. bridge-leftpane add TxnTypeStr=BILL QBUniqueID=42 ReferenceNumber=1001 FullName=Lake EntityID=7 Amount=250.00 BalanceRemaining=250.00 TxnDateStr= DueDateStr=2026-12-20 Contact= PaidStr=Open MemoString= QtyBuiltString= AccountName=Payables AccountTo= update BalanceRemaining=100.00 shortcut:Home:qbw:home balance:7:Checking:1200.00 window:11:Invoice report:R1:1:Profit")]
        private static int LeftPaneCommand(string[] args)
        {
            Module1.LeftNavPaneViewModel* pane = NewLeftPane();
            var alerts = new Dictionary<string, Dictionary<string, string>>();
            var alertFields = new Dictionary<string, string>();
            bool shortcuts = false;
            foreach (Op op in Ops(args))
            {
                string[] v = op.Parts(3);
                switch (op.Verb)
                {
                    case "add":
                    case "update":
                    case "delete":
                        alertFields = Carry(alerts, alertFields, op, "QBUniqueID");
                        bool taken;
                        AlertTransaction transaction = HandAlert(pane, op.Verb, alertFields, out taken);
                        Console.WriteLine("{0} {1} {2}: {3}", op.Verb, transaction.TxnTypeStr, transaction.QBUniqueID, taken ? "taken" : "refused (valid: " + transaction.IsValidStr + ")");
                        break;
                    case "shortcut":
                        if (!shortcuts)
                            Module1.RemoveAllShortcuts(pane);
                        shortcuts = true;
                        QBShortCutsWrapper* shortcutWrapper = Module1.QBShortCutsWrapper_Construct((QBShortCutsWrapper*)Module1.@new(4));
                        var shortcut = Module1.QBShortCuts_Construct((QBShortCuts*)Module1.@new(4), shortcutWrapper);
                        Module1.QBShortCuts_SetTitle(shortcut, W(op.Parts(2)[0]));
                        Module1.QBShortCuts_SetCommand(shortcut, W(op.Parts(2)[1]));
                        Module1.AddShortcut(pane, shortcutWrapper);
                        Module1.QBShortCuts_Destruct(shortcut);
                        Module1.delete(shortcut);
                        break;
                    case "balance":
                        LeftNavAccDetailWrapper* accountWrapper = Module1.LeftNavAccDetailWrapper_Construct((LeftNavAccDetailWrapper*)Module1.@new(4));
                        var account = Module1.CLeftNavAccountDetails_Construct((CLeftNavAccountDetails*)Module1.@new(4), accountWrapper);
                        Module1.CLeftNavAccountDetails_SetAccountID(account, W(v[0]));
                        Module1.CLeftNavAccountDetails_SetAccountName(account, W(v[1]));
                        Module1.CLeftNavAccountDetails_SetAccountBalance(account, W(v[2]));
                        if (Module1.IsAccountInBalancesView(pane, accountWrapper))
                            Module1.UpdateAccountBalance(pane, accountWrapper);
                        else
                            Module1.AddAccountBalance(pane, accountWrapper);
                        Module1.AccountDetailsRoot_Destruct((AccountDetailsRoot*)accountWrapper);
                        Module1.delete(accountWrapper);
                        Module1.delete(account);
                        break;
                    case "window": Module1.AddOpenWindow(pane, int.Parse(v[0]), W(op.Parts(2)[1])); break;
                    case "close": Module1.RemoveOpenWindow(pane, W(op.Value)); break;
                    case "report": Module1.AddFavoriteReport(pane, W(v[0]), int.Parse(v[1]), W(v[2])); break;
                    default: throw new ArgumentException("not a left pane operation: " + op.Verb);
                }
            }
            if (shortcuts)
                Module1.ConfirmShortcutChanges(pane);
            foreach (AlertTransaction transaction in LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().Transactions)
                Console.WriteLine("alert {0} {1}, still due: {2}: [{3}]", transaction.TxnTypeStr, transaction.QBUniqueID, transaction.IsTransactionDue(), transaction);
            foreach (var shortcut in LeftNavigationPane.QBShortCuts.Model.QBShortcutsFactory.GetQBIconBarOperations().Shortcuts)
                Console.WriteLine("shortcut {0}: {1}", shortcut.Title, shortcut.QbCommand);
            foreach (var account in LeftNavigationPane.Balances.Model.AccountBalancesFactory.AccountBalancesOperations().Accounts)
                Console.WriteLine("balance {0} {1}: {2}", account.AccountID, account.AccountName, account.AccountBalance);
            foreach (var window in LeftNavigationPane.OpenWindows.Model.OpenWindowsModel.Instance.Items)
                Console.WriteLine("open window {0}: {1}", window.Window, window.Label);
            foreach (var report in LeftNavigationPane.Reports.Model.ReportsPanefactory.GetQBFavoriteReportsOperations().Reports)
                Console.WriteLine("favorite report {0} {1}{2}", report.ReportId, report.Title, report.IsMemorized ? " (memorized)" : report.IsStandard ? " (standard)" : report.IsIndustry ? " (industry)" : "");
            return EndLeftPane(pane);
        }

        [Command("bridge-doccenter", "doccenter|attach|mini [doc Field=value...] [remove-at:INDEX] [state Field=value...] [recommendation Field=value...]  hand a Doc Center window its documents (DocItem fields) and the common state with its recommendation, e.g. bridge-doccenter doccenter doc Name=lease.pdf Title=Lease Size=12KB IsChecked=true doc Name=w9.pdf Title=W-9 state SignInVisible=Visible RecommendationEnabled=true recommendation HeaderTitle=Paperless RTitle=Scan remove-at:1")]
        private static int DocCenter(string[] args)
        {
            string window = args.Length > 0 ? args[0] : "";
            void* viewModel = Module1.@new(4);
            Module1.DocItemCollection* documents;
            DocCenterUI.ViewModel.DocItemsViewModel managed;
            switch (window)
            {
                case "doccenter":
                    documents = Module1.GetDocCenterDocItems(Module1.ConstructDocCenterViewModel((Module1.DocCenterViewModel*)viewModel));
                    managed = DocCenterUI.ViewModel.DocCenterViewModel.Instance;
                    break;
                case "attach":
                    documents = Module1.GetAttachDialogDocItems(Module1.ConstructAttachDialogViewModel((Module1.AttachDialogViewModel*)viewModel));
                    managed = DocCenterUI.ViewModel.AttachDialogViewModel.Instance;
                    break;
                case "mini":
                    documents = Module1.GetDocItemCollection(Module1.InitMiniDocCenterViewModel((Module1.MiniDocCenterViewModel*)viewModel));
                    managed = DocCenterUI.ViewModel.MiniDocCenterViewModel.Instance;
                    break;
                default:
                    Console.Error.WriteLine("a window is needed: doccenter, attach or mini");
                    return 2;
            }
            var state = Module1.InitDocCenterCommonState((Module1.DocCenterCommonState*)Module1.@new(8));
            var items = new List<IntPtr>();
            foreach (Op op in Ops(args.Skip(1).ToArray()))
            {
                switch (op.Verb)
                {
                    case "doc":
                        var item = Module1.ConstructDocItem((Module1.DocItem*)Module1.@new(4), Module1.ConstructDocItemWrapper((Module1.DocItemWrapper*)Module1.@new(4)));
                        foreach (var field in op.Fields)
                            Set(item, field.Key, field.Value, "SetDocItem");
                        Module1.AddDocItem(documents, item);
                        items.Add((IntPtr)item);
                        break;
                    case "remove-at": Module1.RemoveDocItemAt(documents, int.Parse(op.Value)); break;
                    case "state":
                        foreach (var field in op.Fields)
                            Set(state, field.Key, field.Value, "Set");
                        break;
                    case "recommendation":
                        foreach (var field in op.Fields)
                            Set(Module1.GetDocRecommendation(state), field.Key, field.Value, "SetRecommendation");
                        break;
                    default: throw new ArgumentException("not a Doc Center operation: " + op.Verb);
                }
            }
            Console.WriteLine("{0} documents: {1}", window, Module1.GetDocItemCount(documents));
            foreach (DocCenterUI.ViewModel.DocItem document in managed.DocItems)
                Console.WriteLine("  " + Describe(document));
            Console.WriteLine("common state: " + Describe(DocCenterUI.ViewModel.DocCenterCommonState.Instance));
            Console.WriteLine("recommendation: " + Describe(DocCenterUI.ViewModel.DocCenterCommonState.Instance.DocRecommendations));
            foreach (IntPtr item in items)
            {
                Module1.DestroyDocItem((Module1.DocItem*)item);
                Module1.delete((void*)item);
            }
            if (window == "doccenter")
                Module1.DestroyDocCenterViewModel((Module1.DocCenterViewModel*)viewModel);
            else if (window == "attach")
                Module1.DestroyAttachDialogViewModel((Module1.AttachDialogViewModel*)viewModel);
            else
                Module1.DestroyMiniDocCenterViewModel((Module1.MiniDocCenterViewModel*)viewModel);
            Module1.delete(viewModel);
            Module1.DestroyDocCenterCommonState(state);
            Module1.delete(state);
            return Done();
        }

        [Command("bridge-moneybar", "[add|update Field=value...] [delete:TXNID] [customer:RECNUM:NAME] [customer-delete:RECNUM]...  hand the money bar the host's customers and email information (data/moneybar) and income transactions (fields Id Date Type Name DueDate AmountDue Total Status Num Aging Paid Memo SentStatus PhoneNumber Email Active AccntRecievable FullyInvoiced NoPost; dates MM/dd/yyyy; one sent again keeps the fields it had), e.g. bridge-moneybar add Id=301 Type=INVOICE Name=\"Hill Farm\" Num=1002 Date=03/05/2024 Total=60.00 AmountDue=60.00 Paid=0 Active=true update Id=301 AmountDue=20.00 customer:15:\"Hill Farm Ltd\"")]
        private static int MoneyBarCommand(string[] args)
        {
            var moneyBar = Module1.InitMoneyBarViewModel((Module1.MoneyBarViewModel*)Module1.@new(4));
            Module1.SetAllCustomerNameXml(moneyBar, W(File.ReadAllText(Interop.HostData.PathOf("moneybar/transactions.xml"))));
            var emailInformation = (char**)Module1.@new(4);
            *(int*)emailInformation = (int)Module1.SysAllocString(W(File.ReadAllText(Interop.HostData.PathOf("moneybar/emailinfo.xml"))));
            Module1.SetEmailInformation(emailInformation);
            Module1.SysFreeString((char*)*(int*)emailInformation);
            Module1.delete(emailInformation);
            var collection = Module1.InitTransactionCollection((Module1.QBAllIncomeTransactionCollection*)Module1.@new(4), Module1.InitTransactionCollectionWrapper((Module1.QBAllIncomeTransactionCollectionWrapper*)Module1.@new(4)));
            var sent = new Dictionary<string, Dictionary<string, string>>();
            var fields = new Dictionary<string, string>();
            var transactions = new List<IntPtr>();
            foreach (Op op in Ops(args))
            {
                switch (op.Verb)
                {
                    case "add":
                    case "update":
                        fields = Carry(sent, new Dictionary<string, string>(), op, "Id");
                        var wrapper = Module1.InitQBAllIncomeTransactionWrapper((Module1.QBAllIncomeTransactionWrapper*)Module1.@new(4));
                        var transaction = Module1.InitQBAllIncomeTransaction((Module1.QBAllIncomeTransaction*)Module1.@new(4), wrapper);
                        foreach (var field in fields)
                            Set(transaction, field.Key, field.Value, "SetIncomeTransaction", "SetTransaction");
                        Module1.AddTransactionToCollection(collection, transaction);
                        if (op.Verb == "add")
                            Module1.AddNewTxnEntity(moneyBar, Module1.GetQBAllIncomeTransactionWrapper(transaction));
                        else
                            Module1.UpdateTxnEntity(moneyBar, Module1.GetQBAllIncomeTransactionWrapper(transaction));
                        transactions.Add((IntPtr)transaction);
                        break;
                    case "delete": Module1.DeleteTxnEntity(moneyBar, int.Parse(op.Value)); break;
                    case "customer":
                    case "customer-delete":
                        string[] v = op.Parts(2);
                        var customer = new XElement("Customer", new XAttribute("Name", v[1]), new XAttribute("RecNum", v[0]));
                        Module1.AddUpdateDeleteCustomerName(moneyBar, W(customer.ToString()), (int)(op.Verb == "customer" ? QBMoneyBar.ViewModel.CustomerNameOperation.Update : QBMoneyBar.ViewModel.CustomerNameOperation.Delete));
                        break;
                    default: throw new ArgumentException("not a money bar operation: " + op.Verb);
                }
            }
            Console.WriteLine("transactions the host handed over: {0}", Module1.GetTransactionCollectionCount(collection));
            foreach (var entity in QBMoneyBar.DataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData.Transactions)
                Console.WriteLine("money bar transaction {0} {1} #{2} {3}: date {4}, total {5}, due {6}, paid {7}, active {8}", entity.TransId, entity.Type, entity.Num, entity.Name,
                    entity.Date == DateTime.MinValue ? "unreadable (" + entity.DateAsString + ")" : entity.Date.ToString("yyyy-MM-dd"), entity.Total, entity.AmountDue, entity.Ispaid, entity.IsActive);
            foreach (var customer in QBMoneyBar.Model.QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList)
                Console.WriteLine("customer {0}: {1}", customer.RecNum, customer.CustomerFullName);
            Console.WriteLine("email from {0} ({1})", QBMoneyBar.Model.EmailCModelXml.Instance.CompanyNameForEmail, QBMoneyBar.Model.EmailCModelXml.Instance.CompanyWebsite);
            foreach (IntPtr transaction in transactions)
            {
                Module1.DestroyQBAllIncomeTransaction((Module1.QBAllIncomeTransaction*)transaction);
                Module1.delete((void*)transaction);
            }
            Module1.DestroyTransactionCollection(collection);
            Module1.delete(collection);
            Module1.DestroyMoneyBarViewModel(moneyBar);
            Module1.delete(moneyBar);
            return Done();
        }

        [Command("bridge-payments", "[customer Field=value...] [invoice:ID:TYPE:CREATED:DUE:AGING:BALANCE:NUMBER] [remove-at:INDEX]...  hand the Payment Center its customers (PaymentItem fields Title GroupTitle SubGroupTitle Name Phone Email TotalAmount CustRecNum TxnNotes) with their open invoices, e.g. bridge-payments customer Name=\"Blue Cafe\" CustRecNum=12 TotalAmount=250.00 invoice:101:INVOICE:03/01/2024:03/31/2024:12:250.00:1001 customer Name=\"Hill Farm\" CustRecNum=15 remove-at:4")]
        private static int Payments(string[] args)
        {
            var viewModel = Module1.InitPaymentCenterViewModel((Module1.PaymentCenterViewModel*)Module1.@new(4));
            Module1.PaymentItemCollection* collection = Module1.GetPaymentItemCollection(viewModel);
            var items = new List<IntPtr>();
            foreach (Op op in Ops(args))
            {
                switch (op.Verb)
                {
                    case "customer":
                        var item = Module1.InitPaymentItem((Module1.PaymentItem*)Module1.@new(4), Module1.InitPaymentItemWrapper((Module1.PaymentItemWrapper*)Module1.@new(4)));
                        foreach (var field in op.Fields)
                            Set(item, field.Key, field.Value, "SetPaymentItem");
                        Module1.AddPaymentItemToCollection(collection, item);
                        items.Add((IntPtr)item);
                        break;
                    case "invoice":
                        if (items.Count == 0)
                            throw new ArgumentException("an invoice belongs to the customer before it");
                        string[] v = op.Parts(7);
                        var customer = (Module1.PaymentItem*)items[items.Count - 1];
                        Module1.AddPaymentItemInvoice(customer, W(v[0]), W(v[1]), W(v[2]), W(v[3]), W(v[4]), W(v[5]), W(v[6]));
                        Console.WriteLine("invoice {0} taken: {1}", v[0], Module1.PaymentItemContainsInvoice(customer, W(v[0])));
                        break;
                    case "remove-at": Module1.RemovePaymentItemAt(collection, int.Parse(op.Value)); break;
                    default: throw new ArgumentException("not a Payment Center operation: " + op.Verb);
                }
            }
            Module1.SetTotalPaymentItems(viewModel, Module1.GetPaymentItemCollectionCount(collection));
            Console.WriteLine("customers: " + PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.TotalPaymentItems);
            foreach (PaymentCenter.ViewModel.PaymentItem customer in PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.PaymentItems)
            {
                Console.WriteLine("  " + Describe(customer));
                foreach (PaymentCenter.ViewModel.InvoiceItem invoice in customer.Invoices)
                    Console.WriteLine("    invoice " + Describe(invoice));
            }
            foreach (IntPtr item in items)
            {
                Module1.DestroyPaymentItem((Module1.PaymentItem*)item);
                Module1.delete((void*)item);
            }
            Module1.DestroyPaymentCenterViewModel(viewModel);
            Module1.delete(viewModel);
            return Done();
        }

        [Command("bridge-calendar", "[today:YYYY-MM-DD] [entered|due|added|modified|deleted Field=value...]...  hand the calendar the host's date and its transactions (fields as leftpane-transaction but EntityID, Notes= a to-do's text; one sent again keeps the fields it had, a new one those of the one before), e.g. bridge-calendar today:2026-12-01 entered TxnTypeStr=INVOICE QBUniqueID=8 ReferenceNumber=1001 FullName=\"Blue Cafe\" Amount=250.00 BalanceRemaining=250.00 TxnDateStr=2026-12-01 DueDateStr=2026-12-31 Contact= PaidStr=Open MemoString= QtyBuiltString= AccountName=Receivables AccountTo= due modified QBUniqueID=8 PaidStr=Paid")]
        private static int Calendar(string[] args)
        {
            var calendar = Module1.InitCalendarViewModel((Module1.QBCalendarViewModel*)Module1.@new(4));
            var sent = new Dictionary<string, Dictionary<string, string>>();
            var fields = new Dictionary<string, string>();
            foreach (Op op in Ops(args))
            {
                if (op.Verb == "today")
                {
                    Console.WriteLine("date {0} taken: {1}", op.Value, Module1.SetCalenderSystemDate(calendar, W(op.Value)));
                    continue;
                }
                fields = Carry(sent, fields, op, "QBUniqueID");
                string unknown = fields.Keys.FirstOrDefault(k => k == "EntityID" || !TxnFields.Contains(k) && k != "Notes");
                if (unknown != null)
                    throw new ArgumentException("not a field of the calendar's transaction: " + unknown);
                var f = TxnFields.Where(k => k != "EntityID").Select(k => fields.ContainsKey(k) ? (IntPtr)W(fields[k]) : IntPtr.Zero).ToArray();
                var item = (Module1.QBTransaction*)Module1.@new(4);
                Module1.cfw(item, (char*)f[0], (char*)f[1], (char*)f[2], (char*)f[3], (char*)f[4], (char*)f[5], (char*)f[6], (char*)f[7], (char*)f[8], (char*)f[9], (char*)f[10], (char*)f[11], (char*)f[12], (char*)f[13]);
                if (fields.ContainsKey("Notes"))
                    Module1.cgk(item, W(fields["Notes"]));
                bool taken;
                switch (op.Verb)
                {
                    case "entered": taken = Module1.AddEnteredTxn(calendar, item); break;
                    case "due": taken = Module1.AddDueTxn(calendar, item); break;
                    case "added": taken = Module1.NotifyTransactionAdded(calendar, item); break;
                    case "modified": taken = Module1.NotifyTransactionModified(calendar, item); break;
                    case "deleted": taken = Module1.NotifyTransactionDeleted(calendar, item); break;
                    default: throw new ArgumentException("not a calendar operation: " + op.Verb);
                }
                QBCalendar.Model.QBTransaction transaction = Module1.bjl((QBTransactionRoot*)Module1.GetTransactionWrapper(item));
                Console.WriteLine("{0} {1} {2}: {3}", op.Verb, transaction.TxnTypeStr, transaction.QBUniqueID, taken ? "taken" : "refused (valid: " + transaction.IsValidStr + ")");
                Module1.cfx(item);
                Module1.delete(item);
            }
            QBCalendar.ViewModel.CalendarViewModel model = QBCalendar.ViewModel.CalendarViewModel.Instance;
            Console.WriteLine("calendar date: " + model.SystemDate.ToString("yyyy-MM-dd"));
            foreach (var transaction in model.EnteredTransactions)
                Console.WriteLine("entered: [" + transaction + "]");
            foreach (var transaction in model.DueTransactions)
                Console.WriteLine("due: [" + transaction + "]");
            Module1.DestroyCalendarViewModel(calendar);
            Module1.delete(calendar);
            return Done();
        }

        [Command("bridge-sync", "COMPANY|- [signout]  with COMPANY's file open (data/datasync; - for none), read the signed-in user's tokens and start the file's sync, then close it, e.g. bridge-sync acme signout")]
        private static int Sync(string[] args)
        {
            if (args.Length > 0 && args[0] != "-")
                CompanyFileHost.Open(args[0]);
            string path = CompanyFileHost.OpenPath;
            var identity = (Module1.QBIdentityManagerCPPWrapper*)Module1.@new(4);
            var dataSync = Module1.DataSyncInteropInit((Module1.CQBDataSyncInterop*)Module1.@new(4));
            if (args.Contains("signout"))
                Module1.RemoveUserIdentity(identity);
            Console.WriteLine("signed in: " + Module1.IsUserSignedIn(identity));
            std.@string* tokens = BridgeWindows.StdString("");
            bool hasTokens = Module1.GetOauthTokenString(identity, tokens);
            Console.WriteLine("tokens: " + (hasTokens ? new string((sbyte*)Module1.StringData(tokens, 1), 0, (int)Module1.AnsiStringSize(tokens)) : "none"));
            BridgeWindows.Free(tokens);
            Console.WriteLine("sync started: " + Module1.StartCompanyFileSync(identity) + ", signed in: " + Module1.IsUserSignedIn(identity));
            foreach (string request in SyncManagerClient.Requests)
                Console.WriteLine("sync service: " + request);
            if (path != null)
            {
                Module1.NotifyCompanyFileClosed(dataSync, (uint)System.Diagnostics.Process.GetCurrentProcess().Id, W(path));
                CompanyFileHost.Close();
                var closed = (CompanyFileClosedMessage)Message.Dispatched.Last();
                Console.WriteLine("sync service told: {0} closed", Path.GetFileName(closed.CompanyFilePath));
            }
            Module1.DataSyncInteropDestroy(dataSync);
            Module1.delete(dataSync);
            Module1.delete(identity);
            return Done();
        }

        [Command("bridge-dashboard", "[hide:ALERT,...] [alert:ALERT] [conflict:MESSAGE:TEXT:URL]  the alerts the host shows on the diagnostics dashboard (all but those hidden) with their settings, and the sync conflict it reports, e.g. bridge-dashboard hide:qb_memory_usage alert:qb_recommended_memory \"conflict:2 conflicts:Resolve:http://127.0.0.1/crt\"")]
        private static int Dashboard(string[] args)
        {
            List<Op> ops = Ops(args);
            FeaturesBridgeSetHiddenAlerts(string.Join(",", ops.Where(o => o.Verb == "hide").Select(o => o.Value)));
            Console.WriteLine("maintenance alerts: {0}, every {1} min", Take(Module1.cen()), Take(Module1.ceo()));
            foreach (string alert in Module1.GetVisibleAlerts().Concat(ops.Where(o => o.Verb == "alert").Select(o => o.Value)))
            {
                string state = Take(Module1.ceq(A(alert)));
                Console.WriteLine(state == null ? "no alert " + alert + " in the configuration"
                    : "alert " + alert + ": " + state + ", threshold " + Take(Module1.cer(A(alert))) + ", type " + Take(Module1.ces(A(alert))));
            }
            foreach (Op op in ops.Where(o => o.Verb == "conflict"))
            {
                string[] v = op.Parts(3);
                Module1.DashboardSetConflictResolutionToolInfo(W(v[0]), W(v[2]), W(v[1]), 1, 1);
            }
            Console.WriteLine("sync error: {0}, online backup error: {1}", Module1.DashboardHasSyncError(), Module1.DashboardHasOnlineBackupError());
            return Done();
        }
    }
}
