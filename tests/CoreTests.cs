/*
 * Tests the bridge against a real SQLite sync DB and the stub sync agent. It covers when the agent
 * starts and stops, a missing agent program, and how a corrupt or unreachable DB file is handled.
 * It also checks how first-sync state is looked up by tax module and data path, and how clients
 * with no engagement are listed. Rows are written straight into the DB through TestBridge.Execute,
 * as the agent would write them, after an Initialize call has created the SyncConfig and Client
 * tables.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.SharedCore.CustomException;
using System.IO;
using System.Linq;
using Xunit;

namespace PartnerIntegration.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SyncAgent_StartsAfterFirstSyncCompletedAndStopsOnRequest()
        {
            using (var test = new TestBridge())
            {
                // With no sync config row yet, Initialize succeeds but leaves the agent STOPPED.
                Assert.True(test.Initialize());
                Assert.Equal(SyncAgentStatus.STOPPED, test.Bridge.GetSyncAgentStatus());

                test.Execute(TestBridge.InsertSyncConfig, "INDIVIDUAL", "/data/a", "COMPLETED");
                // Initializing again once a COMPLETED row exists for the current module and path
                // starts the agent.
                Assert.True(test.Initialize());
                Assert.Equal(SyncAgentStatus.RUNNING, test.Bridge.GetSyncAgentStatus());

                // Stopping twice returns STOPPED both times, so stopping an already stopped agent
                // is not an error; starting it again returns RUNNING.
                Assert.Equal(SyncAgentStatus.STOPPED, test.Bridge.ActivateSyncAgent(false));
                Assert.Equal(SyncAgentStatus.STOPPED, test.Bridge.ActivateSyncAgent(false));
                Assert.Equal(SyncAgentStatus.RUNNING, test.Bridge.ActivateSyncAgent(true));
                Assert.Equal(SyncAgentStatus.RUNNING, test.Bridge.GetSyncAgentStatus());
            }
        }

        [Fact]
        public void ActivateSyncAgent_ThrowsWhenTheProgramIsMissing()
        {
            using (var test = new TestBridge())
            {
                test.Config.SyncAgentPath = Path.Combine(test.Folder, "missing-agent");
                // Initialize still returns true when the agent path points nowhere; the missing
                // program only surfaces as SyncAgentStateException when activation is asked for.
                Assert.True(test.Initialize());

                Assert.Throws<SyncAgentStateException>(() => test.Bridge.ActivateSyncAgent(true));
            }
        }

        [Fact]
        public void SyncDB_ResetsGarbageAndFailsInAMissingFolder()
        {
            using (var test = new TestBridge())
            {
                // 4096 bytes of 'x' are not a SQLite file; Initialize is expected to replace them
                // with a fresh DB that holds both tables.
                File.WriteAllText(test.Config.SyncDBPath, new string('x', 4096));
                Assert.True(test.Initialize());
                // COUNT(*) over sqlite_master comes back as a long, and 2 means both expected
                // tables exist.
                Assert.Equal(2L, test.Execute("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('SyncConfig', 'Client')"));

                // A DB path inside a folder that does not exist makes Initialize return false
                // instead of throwing.
                test.Config.SyncDBPath = Path.Combine(test.Folder, "missing", "sync.db");
                Assert.False(test.Initialize());
            }
        }

        [Fact]
        public void SyncConfig_AnswersByTaxModuleAndDataPath()
        {
            using (var test = new TestBridge())
            {
                test.Initialize();
                test.Execute(TestBridge.InsertSyncConfig, "INDIVIDUAL", "/data/a", "IN_PROGRESS");
                test.Execute(TestBridge.InsertSyncConfig, "PARTNERSHIP", "/data/b", "IN_PROGRESS");
                // With both rows IN_PROGRESS, no first sync counts as complete.
                Assert.False(test.Bridge.HasFirstSyncSetupCompleted());
                test.Execute("UPDATE SyncConfig SET FirstSyncState = $p0 WHERE DataPath = $p1", "COMPLETED", "/data/b");

                // The lookup uses the current module and path from the config: INDIVIDUAL with
                // /data/a finds its IN_PROGRESS row.
                Assert.Equal(FirstSyncState.IN_PROGRESS, test.Bridge.GetFirstSyncState());
                test.Config.CurrentTaxModule = TaxModule.PARTNERSHIP;
                // PARTNERSHIP with /data/a has no row, and that reads as NOT_STARTED rather than
                // as an error.
                Assert.Equal(FirstSyncState.NOT_STARTED, test.Bridge.GetFirstSyncState());
                test.Config.CurrentDataPath = "/data/b";
                // Once the path also matches, the /data/b row's COMPLETED state comes back, so
                // both fields take part in the match.
                Assert.Equal(FirstSyncState.COMPLETED, test.Bridge.GetFirstSyncState());

                Assert.True(test.Bridge.IsDataPathConfiguredForSync(TaxModule.INDIVIDUAL, "/data/a"));
                // A path configured only under another module does not count for INDIVIDUAL.
                Assert.False(test.Bridge.IsDataPathConfiguredForSync(TaxModule.INDIVIDUAL, "/data/b"));
                // HasFirstSyncSetupCompleted turns true once the /data/b row is COMPLETED.
                Assert.True(test.Bridge.HasFirstSyncSetupCompleted());
            }
        }

        [Fact]
        public void GetClientsWithNoEngagement_ListsTheModulesClientsNewestFirst()
        {
            using (var test = new TestBridge())
            {
                test.Initialize();
                test.Execute(TestBridge.InsertSyncConfig, "INDIVIDUAL", "/data/a", "IN_PROGRESS");
                // Timestamps are UTC strings in ISO 8601 form, and the expected order follows
                // them, newest first.
                test.Execute(TestBridge.InsertClient, "Older", "INDIVIDUAL", null, "2026-01-02T10:00:00Z");
                test.Execute(TestBridge.InsertClient, "Newer", "INDIVIDUAL", null, "2026-03-04T10:00:00Z");
                // The engaged client and the PARTNERSHIP client are both expected to be left out
                // of the result.
                test.Execute(TestBridge.InsertClient, "Engaged", "INDIVIDUAL", "E-1", "2026-05-06T10:00:00Z");
                test.Execute(TestBridge.InsertClient, "Partner", "PARTNERSHIP", null, "2026-05-06T10:00:00Z");

                var clients = test.Bridge.GetClientsWithNoEngagement(TaxModule.INDIVIDUAL, "/data/a").Cast<ISyncDBClient>();

                Assert.Equal(new[] { "Newer", "Older" }, clients.Select(c => c.ClientName));
                // A module and path with no sync config row give null, not an empty list.
                Assert.Null(test.Bridge.GetClientsWithNoEngagement(TaxModule.INDIVIDUAL, "/data/b"));
            }
        }
    }
}
