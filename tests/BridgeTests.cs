/*
 * Tests PartnerIntegrationBridge apart from a running sync agent. It covers Initialize rejecting a
 * null config, an empty token and a missing entitlement, and the command factory being one shared
 * instance that hands out fresh commands. It also checks that previous-year state lands in the
 * cloud config and that debug lines appear in the log only in verbose mode. The logging test reads
 * the log file the bridge writes under local application data, in a folder named by the tax year.
 */
using NLog;
using PartnerIntegration.Bridge;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.SharedCore.CustomException;
using System;
using System.IO;
using Xunit;

namespace PartnerIntegration.Tests
{
    public class BridgeTests
    {
        [Fact]
        public void Initialize_RejectsNullConfigEmptyTokenAndNoEntitlement()
        {
            using (var test = new TestBridge())
            {
                // A null cloud config is expected to fail with NullReferenceException, not an
                // argument exception.
                Assert.Throws<NullReferenceException>(() => test.Bridge.Initialize(null, test.Config, new TestBridge.ProductCallBack()));
                test.Config.BearerToken = "";
                // With an empty bearer token, Initialize throws NotLoggedInException;
                // Initialize(false) leaves the entitlement unset here.
                Assert.Throws<NotLoggedInException>(() => test.Initialize(false));

                test.Config.BearerToken = "token";
                // With a token but no entitlement, Initialize returns false and creates no sync DB
                // file, and the agent stays UNKNOWN. Activating the agent then throws, carrying
                // that UNKNOWN status.
                Assert.False(test.Initialize(false));
                Assert.False(File.Exists(test.Config.SyncDBPath));
                Assert.Equal(SyncAgentStatus.UNKNOWN, test.Bridge.GetSyncAgentStatus());
                var exception = Assert.Throws<SyncAgentStateException>(() => test.Bridge.ActivateSyncAgent(true));
                Assert.Equal(SyncAgentStatus.UNKNOWN, exception.SyncAgentStatus);
            }
        }

        [Fact]
        public void CommandFactory_IsSharedAndMakesNewCommands()
        {
            var bridge = new PartnerIntegrationBridge();
            var factory = bridge.GetPartnerIntegrationCommandFactory();

            // The factory is the same object on every call, while each of its Get methods returns
            // a new instance every time.
            Assert.Same(factory, bridge.GetPartnerIntegrationCommandFactory());
            Assert.NotSame(factory.GetFirmCommand(), factory.GetFirmCommand());
            Assert.NotSame(factory.GetSyncCommand(), factory.GetSyncCommand());
            Assert.NotSame(factory.GetTaxReturnData(), factory.GetTaxReturnData());
        }

        [Fact]
        public void SetPreviousYearIntegrationState_SetsTheConfig()
        {
            var bridge = new PartnerIntegrationBridge();

            bridge.SetPreviousYearIntegrationState(true);

            Assert.True(bridge.GetCloudIntegrationConfig().IsPreviousYearIntegrated);
        }

        [Fact]
        public void Initialize_WritesDebugLinesOnlyWhenVerbose()
        {
            // PIDEBUG is cleared before both runs so that each outcome depends on the verbose flag
            // set in the config.
            Environment.SetEnvironmentVariable("PIDEBUG", null);
            Assert.Contains("Logging Initialized", InitializeAndReadLog(true));
            Assert.DoesNotContain("Logging Initialized", InitializeAndReadLog(false));
        }

        private static string InitializeAndReadLog(bool isVerboseLogEnabled)
        {
            using (var test = new TestBridge())
            {
                // A fresh GUID used as the tax year gives each run its own log folder, which is
                // deleted once the log has been read.
                string taxYear = Guid.NewGuid().ToString();
                string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PartnerIntegration", taxYear);
                test.Config.TaxYY = taxYear;
                test.Bridge.GetCloudIntegrationConfig().IsVerboseLogEnabled = isVerboseLogEnabled;

                // Initialize(false) returns false for lack of entitlement, yet it has set up
                // logging by then, so the log file exists.
                test.Initialize(false);

                // Setting NLog's configuration to null closes its file targets, so the log can be
                // read and its folder deleted.
                LogManager.Configuration = null;
                string log = File.ReadAllText(Path.Combine(logFolder, "PartnerIntegration.log"));
                Directory.Delete(logFolder, true);
                return log;
            }
        }
    }
}
