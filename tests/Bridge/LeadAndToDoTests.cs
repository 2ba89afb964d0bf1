/*
 * Exercises the lead and to-do repositories through their factories and the bridge's exported
 * entries. The shared singleton repositories are reset with CoFileClosed before they are seeded.
 * FeaturesBridge reads back the log of calls the bridge made into FeaturesBridge.dll. Other test
 * classes compare that log with the save calls they expect.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LeadCenter.Model;
using LeadCenter.ViewModel;
using ToDoCenter.DataAccess;
using ToDoCenter.Model;
using ToDoCenter.ViewModel;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// The Lead Center's leads and contacts and the To-Do Center's to-dos and names, as the
    /// host reaches them through the bridge.
    /// </summary>
    public unsafe class LeadAndToDoTests
    {
        [Fact]
        public void RebuildDropsRepeatedLeadsThatVerifyFinds()
        {
            // CoFileClosed empties the shared repository, so leads from earlier tests do not
            // count.
            LeadRepository.CoFileClosed();
            // Two items share LeadID 5: verify reports false, and rebuild keeps the first and
            // drops the second.
            LeadRepository.Instance.LeadItems.Add(new LeadItem { LeadID = 5, Name = "A" });
            LeadRepository.Instance.LeadItems.Add(new LeadItem { LeadID = 5, Name = "A again" });

            Assert.False(LeadCenterFactory.GetLeadRequest().VerifyLeadData());
            Assert.True(LeadCenterFactory.GetLeadRequest().RebuildLeadData());
            Assert.Equal("A", Assert.Single(LeadRepository.Instance.LeadItems).Name);
        }

        [Fact]
        public void TheLeadWindowFlagIsTheOneTheHostSetsAndClosingSavesAndReleases()
        {
            Module1.SetLeadCenterRunning(true);
            // IsLeadWindowOpen reports the flag the host set just above.
            Assert.True(Module1.IsLeadWindowOpen());

            bool handled = false;
            // Message 2 with no data clears the flag. The log gains SaveLeadRPTState followed
            // directly by ReleaseLock, since Contains checks both lines together.
            Module1.LeadWindowProc(System.IntPtr.Zero, 2, System.IntPtr.Zero, System.IntPtr.Zero, ref handled);

            Assert.False(Module1.IsLeadWindowOpen());
            Assert.Contains("SaveLeadRPTState\nReleaseLock\n", FeaturesBridge.Log());
        }

        [Fact]
        public void ToDoEditsReachTheRepositoryAndDeleteWorksOnTheChosenName()
        {
            ToDoRepository.CoFileClosed();
            ToDoRepository.Instance.HandleEdListNotification(new ToDoModel { ToDoID = 1, EntityType = 1, EntityID = 12, Note = "call" }, false);
            ToDoRepository.Instance.HandleEdListNotification(new ToDoModel { ToDoID = 1, EntityType = 1, EntityID = 12, Note = "call back" }, false);
            // Entity type 2 with the same entity 12, which GetToDo("1", 12) leaves out.
            ToDoRepository.Instance.HandleEdListNotification(new ToDoModel { ToDoID = 2, EntityType = 2, EntityID = 12 }, false);
            IToDoRequest request = ToDoCenterFactory.GetToDoRequest();

            List<ToDoModel> customerToDos = request.GetToDo("1", 12);
            Assert.Equal("call back", Assert.Single(customerToDos).Note);
            ToDoViewModel viewModel = ToDoCenterFactory.GetToDoViewModel(request, System.IntPtr.Zero);
            request.LaunchAddToDo(viewModel);
            Assert.True(viewModel.IsNewToDo);
            Assert.Equal(12, viewModel.CurrentToDo.EntityID);
            // The first delete is refused and the second succeeds; of the two to-dos, only to-do 2
            // has entity type 2.
            Assert.False(request.DeleteToDo(1, 12, 2));
            Assert.True(request.DeleteToDo(2, 12, 2));
            // With the flag true, the notification removes to-do 1 given only its id, leaving the
            // repository empty.
            ToDoRepository.Instance.HandleEdListNotification(new ToDoModel { ToDoID = 1 }, true);
            Assert.Empty(ToDoRepository.Instance.ToDos);
        }

        [Fact]
        public void ALeadsToDoNameSaysWhetherItWasConverted()
        {
            EntityLoader leads = EntityFactory.GetEntityLoader("0");
            leads.AddNewEntity(new QbEntity { RecNum = 3, QbEntityName = "Lake Supply" });
            leads.AddNewEntity(new QbEntity { RecNum = 4, QbEntityName = "Hill Farm", IsConverted = true });

            // cpq is expected to give the name prefixed with "Lead - ", or "Converted Lead - "
            // when IsConverted is set, and null once the entity is deleted.
            Assert.Equal("Lead - Lake Supply", Name(Module1.cpq(3)));
            Assert.Equal("Converted Lead - Hill Farm", Name(Module1.cpq(4)));
            leads.DeleteEntity(new QbEntity { RecNum = 3 });
            Assert.True(Module1.cpq(3) == null);
        }

        /// <summary>
        /// Copies and frees an HGlobal string from cpq; a null result must not be passed here.
        /// </summary>
        private static string Name(sbyte* ansi)
        {
            string name = new string(ansi);
            Marshal.FreeHGlobal((System.IntPtr)ansi);
            return name;
        }
    }

    /// <summary>
    /// What the FeaturesBridge.dll stand-in was asked by the bridge.
    /// </summary>
    internal static class FeaturesBridge
    {
        /// <summary>
        /// Imports the log export of the native FeaturesBridge.dll, which the bridge calls into.
        /// </summary>
        [DllImport("FeaturesBridge.dll", EntryPoint = "FeaturesBridgeLog")]
        private static extern System.IntPtr FeaturesBridgeLog();

        internal static string Log()
        {
            // Reads the log as an ANSI string; the pointer is not freed here.
            return Marshal.PtrToStringAnsi(FeaturesBridgeLog());
        }
    }
}
