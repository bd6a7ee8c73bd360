/*
 * Controls the sync agent program as a child process. Initialize sets the fallback status from
 * whether the agent file exists, Start launches the program and keeps the Process, and Stop kills
 * it and waits. The status property checks the kept process first and uses the stored value only
 * when there is none or it has exited.
 */
using NLog;
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System.Diagnostics;
using System.IO;

namespace PartnerIntegration.Core
{
    /// <summary>
    /// Starts and stops the separate sync agent program; RUNNING while the started process lives.
    /// </summary>
    public class SyncAgentProcess : ISyncAgentProcess
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly ISyncAgentConfig _syncAgentConfig;
        /// <summary>
        /// Fallback status, written only by Initialize.
        /// </summary>
        private SyncAgentStatus _syncAgentStatus = SyncAgentStatus.UNKNOWN;
        private Process _process;

        public SyncAgentProcess(ISyncAgentConfig syncAgentConfig)
        {
            _syncAgentConfig = syncAgentConfig;
        }

        public SyncAgentStatus SyncAgentStatus
        {
            // After a Stop or a crash the kept process has exited, so this returns what Initialize
            // stored: STOPPED or UNKNOWN.
            get { return _process != null && !_process.HasExited ? SyncAgentStatus.RUNNING : _syncAgentStatus; }
        }

        public void Initialize()
        {
            // Only checks that the file exists and starts nothing. Without this call the fallback
            // stays UNKNOWN.
            _syncAgentStatus = File.Exists(_syncAgentConfig.SyncAgentPath) ? SyncAgentStatus.STOPPED : SyncAgentStatus.UNKNOWN;
            _logger.Debug($"SyncAgentPath: {_syncAgentConfig.SyncAgentPath}, SyncAgentStatus: {_syncAgentStatus}");
        }

        public SyncAgentStatus Start()
        {
            // Because the shell is not used, the path must name an executable file itself.
            // Process.Start throws if it cannot run it.
            _process = Process.Start(new ProcessStartInfo(_syncAgentConfig.SyncAgentPath) { UseShellExecute = false });
            _logger.Info($"Sync agent started: {_process.Id}");
            return SyncAgentStatus;
        }

        public SyncAgentStatus Stop()
        {
            // Needs a prior Start, because _process is null until then.
            _process.Kill();
            // Waiting means a status read right after sees the exited process rather than RUNNING.
            _process.WaitForExit();
            _logger.Info("Sync agent stopped");
            return SyncAgentStatus;
        }
    }
}
