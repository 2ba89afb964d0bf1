/*
 * Calls the bridge's exported entries the way the native host does. Buffers come from
 * Module1.@new, strings are pinned char pointers or ANSI copies, and the host's objects are blocks
 * whose 4-byte slots hold addresses. Most tests build such objects and call one or more entries in
 * the order the host would. They then check what arrived through view-model singletons,
 * repositories or the FeaturesBridge log. Several tests end with the matching destroy, free or
 * delete call on what they made.
 */
using System;
using System.Text;
using EasySaver;
using EasySaver.ViewModel;
using PaymentCenter.ViewModel;
using QBHomeBase.ViewModel;
using QBStickyNotes.ViewModel;
using SetUp.Utils;
using SetUp.ViewModel;
using ToDoCenter.DataAccess;
using ToDoCenter.Model;
using TransactionLeftPane.Model;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// The windows' entries: the host's objects made on the bridge's heap, with 4-byte slots holding their
    /// addresses, handed to the bridge's entries as the native host did.
    /// </summary>
    public unsafe class BridgeWindowSlotTests
    {
        /// <summary>
        /// Copies the text and a trailing NUL into a block from the bridge's allocator, so the
        /// bridge gets a zero-terminated ASCII string; Encoding.ASCII turns any non-ASCII character
        /// into '?'. The block is not freed here.
        /// </summary>
        private static sbyte* Ansi(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
            // The length counts the NUL, so "12" takes three bytes.
            sbyte* p = (sbyte*)Module1.@new((uint)bytes.Length);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
            return p;
        }

        /// <summary>
        /// Builds a std::string on the bridge's heap by passing a fresh block and an ANSI copy of
        /// the text to AnsiStringConstruct, and returns the pointer that call gives back; the same
        /// ASCII-only rule as Ansi applies.
        /// </summary>
        private static std.@string* Std(string text)
        {
            return Module1.AnsiStringConstruct((std.@string*)Module1.@new(28), Ansi(text));
        }

        [Fact]
        public void AnInvoiceHoldsTheHostsFieldsAndIsNotConstructedWithoutItsAmount()
        {
            // Two 4-byte slots: h gets every field, while missing gets a null amount so the test
            // can check what a construct without it leaves behind.
            var h = (Module1.QBInvoiceData*)Module1.@new(4);
            var missing = (Module1.QBInvoiceData*)Module1.@new(4);
            // The strings are pinned only inside this block, so every construct and set call that
            // reads them must happen here; the same pinned empty string fills the last four
            // arguments of each construct.
            fixed (char* name = "Blue Cafe", id = "1042", due = "2026-01-31", amount = "250.00", open = "0", paid = "1", none = "")
            {
                Module1.InvoiceDataConstruct(h, name, id, due, amount, open, none, none, none, none);
                Module1.InvoiceDataSetPaid(h, paid);
                // A null amount pointer; the assertions below expect this object's
                // ObjectConstructed to be false.
                Module1.InvoiceDataConstruct(missing, name, id, due, null, open, none, none, none, none);
            }

            // The managed invoice is reached through the wrapper the bridge keeps for the slot,
            // then through InvoiceRootGet.
            QBInvoiceData invoice = Module1.InvoiceRootGet((Module1.eh*)Module1.InvoiceDataGetWrapper(h));
            Assert.True(invoice.ObjectConstructed && invoice.IsPaid);
            // The due-date string comes back parsed as a DateTime, and "250.00" as the decimal
            // 250.
            Assert.Equal(new DateTime(2026, 1, 31), invoice.DueDate);
            Assert.Equal(250m, invoice.Amount);
            Assert.False(Module1.InvoiceRootGet((Module1.eh*)Module1.InvoiceDataGetWrapper(missing)).ObjectConstructed);
            // Destroy is called for both objects, the one that never constructed included.
            Module1.InvoiceDataDestroy(h);
            Module1.InvoiceDataDestroy(missing);
        }

        [Fact]
        public void TheStickyNoteTakesTheHostsTextAndPlaceAndClosingSavesState()
        {
            // cnu gets a fresh 4-byte block, and its return value is the handle the next calls
            // use.
            Module1.StickyNoteViewModel* h = Module1.cnu((Module1.StickyNoteViewModel*)Module1.@new(4));
            fixed (char* text = "Call the bank")
            {
                Module1.cnw(h, text);
            }
            // The four numbers come back as StartX, StartY, SWidth and SHeight, in that order, per
            // the assertion below.
            Module1.cnx(h, 40, 60, 240, 180);
            // coi is called last; after it the FeaturesBridge log is expected to end with
            // SaveRPTState.
            Module1.coi();

            // The values are read from StickyNoteViewModel.Instance, not from h, so the bridge has
            // to forward into that shared instance.
            StickyNoteViewModel note = StickyNoteViewModel.Instance;
            Assert.Equal("Call the bank", note.Note);
            Assert.Equal(new[] { 40, 60, 240, 180 }, new[] { note.StartX, note.StartY, note.SWidth, note.SHeight });
            Assert.EndsWith("SaveRPTState\n", FeaturesBridge.Log());
        }

        [Fact]
        public void NamesAndToDosReachTheToDoCenterAndADeleteTakesOnlyTheNamesOwnToDo()
        {
            var h = (Module1.ToDoCenterViewModel*)Module1.@new(4);
            // CoFileClosed resets the shared repository, so to-dos left by other tests cannot
            // break the Single assertion.
            ToDoRepository.CoFileClosed();
            Module1.cot(h);
            fixed (char* name = "Blue Cafe", call = "call", quote = "send quote")
            {
                // The name entry with id 12 is added before the two to-dos, which both carry the
                // same 12.
                Module1.cox(h, Module1.ConstructToDoQbEntityWrapper((Module1.ToDoQbEntityWrapper*)Module1.@new(4), 12, name, false));
                Module1.cov(h, Module1.ConstructToDoModelWrapper((Module1.ToDoModelWrapper*)Module1.@new(4), 1, 1, 12, call));
                Module1.cov(h, Module1.ConstructToDoModelWrapper((Module1.ToDoModelWrapper*)Module1.@new(4), 2, 1, 12, quote));
            }
            // The two cor calls repeat "2" and "1" respectively. Afterwards only the "send quote"
            // to-do is expected to remain, so one of these two calls removes nothing.
            Module1.cor(h, Ansi("2"), Ansi("12"), Ansi("2"));
            Module1.cor(h, Ansi("1"), Ansi("12"), Ansi("1"));

            Assert.Equal("Blue Cafe", EntityFactory.GetEntityLoader("1").GetEntity(12).QbEntityName);
            Assert.Equal("send quote", Assert.Single(ToDoRepository.Instance.ToDos).Note);
            Module1.cou(h);
        }

        [Fact]
        public void SetupTasksExpressSetupAndHomeBaseTakeTheHostsData()
        {
            var tasks = (Module1.SetUpTasksViewModel*)Module1.@new(4);
            // cku gets three numbers; the assertion below expects the middle one, 4, to come back
            // as Vendors.
            Module1.cku(tasks, 12, 4, 2);
            // An account named Checking is sent as XML. Afterwards IsValidAccntName rejects
            // "checking", so the name check ignores case.
            fixed (char* names = "<QBAccountNames><QBAccountName Name=\"Checking\" /></QBAccountNames>")
            {
                Module1.cky(tasks, names);
            }
            var quick = (Module1.QuickSetupTasksViewModel*)Module1.@new(4);
            // The file path passed here is expected back unchanged as defaultFilePath, and chp on
            // the same block is expected to return true.
            Module1.cho(quick, Std("pro"), Std("us"), Std("C:/Company/acme-supplies-2026"), Std("us"), true);
            Module1.HomeBaseInit(Std("<CompanyInfo><CompName>Acme Supplies</CompName></CompanyInfo>"));

            Assert.Equal(4, SetUpTasksWPFViewModel.Instance.Vendors);
            Assert.False(Utility.IsValidAccntName("checking"));
            Assert.Equal("C:/Company/acme-supplies-2026", QuickSetupViewModel.Instance.defaultFilePath);
            Assert.True(Module1.chp(quick));
            Assert.Equal("Acme Supplies", HomeBaseViewModel.Instance._cmpInfo.CompName);
            // SetCompanyInfo is called directly with accented letters. Through Std they would
            // reach the bridge as '?', because Ansi uses ASCII.
            HomeBaseViewModel.Instance.SetCompanyInfo("<CompanyInfo><CompName>Crêperie Élan</CompName></CompanyInfo>");
            Assert.Equal("Crêperie Élan", HomeBaseViewModel.Instance._cmpInfo.CompName);
        }

        [Fact]
        public void EasySaverReadsTheHostsItemFromItsFourByteSlotsAndAnUnreadableAmountAsZero()
        {
            // An 88-byte item block. Each offset in the list gets, by index, the address of a BSTR
            // made by SysAllocString, written as a 4-byte int.
            var dto = (Module1.ItemDTO*)Module1.@new(88);
            int[] offsets = { 4, 8, 52, 60, 76, 80 };
            // "forty" cannot be read as a number, and the test expects QtyOnHand to read 0 for it.
            string[] values = { "Widget", "Blue widget", "12.50", "forty", "http://127.0.0.1/es", "Retail" };
            for (int i = 0; i < offsets.Length; i++)
            {
                fixed (char* value = values[i])
                {
                    *(int*)((byte*)dto + offsets[i]) = (int)Module1.SysAllocString(value);
                }
            }
            *((byte*)dto + 13) = 1;
            // The same handle value passed to UpdateData is the key Globals.GetViewModel later
            // uses to find the view model.
            var window = (HWND__*)0x10010;
            Module1.UpdateData(window, dto, 1);

            EasySaverViewModel viewModel = Globals.GetViewModel((IntPtr)window);
            Intuit.Sb.Cdm.Item item = viewModel.Data.ItemList[0];
            Assert.Equal("http://127.0.0.1/es", viewModel.PostURL);
            Assert.Equal("Retail", viewModel.Data.AceVariableList[0].value);
            Assert.Equal(new[] { "Widget", "Blue widget" }, new[] { item.Name, item.Desc });
            Assert.Equal(12.50m, item.Item1.Amount);
            Assert.Equal(0m, item.QtyOnHand);
            Assert.True(item.Active);
            // FreeViewModels comes only after all reads, since the item and variables are reached
            // through Globals until then.
            Module1.FreeViewModels();
        }

        [Fact]
        public void RecommendationsLoadedThroughTheBridgeAreReadAndClickedThroughTheirItems()
        {
            // Runs the host out of process with a scenario name and two arguments, then checks its
            // printed output; the "21" given here reappears as the access point.
            string output = HostRunner.Run("bridge-recommendations", "21", "1");

            Assert.Contains("access point 21: 2 recommendation(s)", output);
            Assert.Contains("1. bank-feeds [Bank Feeds] score 0.9, takeover:", output);
            Assert.Contains("2. reports-pack [Reports] score 0.4:", output);
            Assert.Contains("service got feedback: POST /feedback/bank-feeds", output);
        }

        [Fact]
        public void ThePaymentCenterHookAnswersItsHapIdIntoTheHostsBufferAndClosingSavesAndReleases()
        {
            // 128 bytes hold at most 64 UTF-16 characters, NUL included. The block comes from the
            // bridge's heap and is returned with delete at the end.
            char* buffer = (char*)Module1.@new(128);
            bool handled = false;
            Module1.SetPaymentCenterRunning(true);
            // With the running flag set, the doc-window message is sent first, and the buffer is
            // expected still to read as an empty string after it.
            Module1.PaymentCenterWndProc(IntPtr.Zero, Module1.GetDocWindowsHapIdMessage(), IntPtr.Zero, (IntPtr)buffer, ref handled);
            Assert.Equal("", new string(buffer));

            // Only this message is expected to fill the buffer, with the value getHapID returns.
            Module1.PaymentCenterWndProc(IntPtr.Zero, Module1.GetWindowsHapIdMessage(), IntPtr.Zero, (IntPtr)buffer, ref handled);
            // Message 2 is sent with no buffer; the assertions expect it to clear the running flag
            // and log SaveRPTState.
            Module1.PaymentCenterWndProc(IntPtr.Zero, 2, IntPtr.Zero, IntPtr.Zero, ref handled);

            Assert.Equal(PaymentCenterViewModel.Instance.getHapID(), new string(buffer));
            Assert.False(Module1.IsPaymentCenterRunning());
            Assert.EndsWith("SaveRPTState\n", FeaturesBridge.Log());
            Module1.delete(buffer);
        }
    }
}
