/*
 * Serves as the entry point the host product drives to turn on partner integration and to query or
 * control the sync agent. The constructor registers bridge and core dependencies. Initialize then
 * checks its arguments, configures logging, requires a bearer token and at least one entitlement,
 * hands the product callback to the callback manager, and prepares the sync database. Last, it
 * initializes the sync agent process and starts it when the first sync for the current data path
 * is complete. Collaborators are resolved from PartnerIntegrationFactory on first use and cached
 * in fields for the life of the bridge. GetFirstSyncState, GetSyncAgentStatus and
 * ActivateSyncAgent read the config fields directly, so they expect Initialize to have assigned
 * them.
 */
using NLog;
using PartnerIntegration.Core;
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX;
using PartnerIntegration.SharedCore;
using PartnerIntegration.SharedCore.CustomException;
using PartnerIntegration.SharedCore.ExtensionMethod;
using PartnerIntegration.SharedCore.Log;
using System;
using System.Collections;
using System.Linq;

namespace PartnerIntegration.Bridge
{
    public class PartnerIntegrationBridge : IPartnerIntegrationBridge
    {
        private ISyncAgentConfig _syncAgentConfig;
        private ICloudIntegrationConfig _cloudIntegrationConfig;
        private IProductCallBack _productCallBack;
        private IPartnerIntegrationCommandFactory _partnerIntegrationCommandFactory;
        /// <summary>
        /// Holds the last value read from the sync config context; Initialize and GetFirstSyncState
        /// overwrite it on every read.
        /// </summary>
        private FirstSyncState _firstSyncState;
        private SyncAgentStatus _syncAgentStatus;
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        
        private ISyncDB _syncDB;
        private ILogConfiguration _logConfiguration;
        private ISyncAgentProcess _syncAgentProcess;
        private IClientBusinessContext _clientBusinessContext;
        private ISyncConfigBusinessContext _syncConfigBusinessContext;
        private IPartnerIntegrationCallBackMgr _partnerIntegrationCallBackMgr;

        /// <summary>
        /// Bridge mappings are registered before core ones, so every later Resolve call made by
        /// this class finds a registration.
        /// </summary>
        public PartnerIntegrationBridge()
        {
            // Bridge
            BridgeDependencies.Register();
            // Core
            CoreDependencies.Register();
        }

        /// <summary>
        /// Verbose logging turns on when the caller asks for it or when the PIDEBUG environment
        /// variable parses as a boolean true. TryParse leaves isDev false when the variable is
        /// missing or unparseable; for example, PIDEBUG set to "1" gives false. A failure is logged
        /// and rethrown, so Initialize fails with it.
        /// </summary>
        private void InitializeLogging(string taxYear, bool isVerboseLogEnabled)
        {
            try
            {
                // For testing purpose verbose logging can be forced through an environment variable.
                bool isDev;
                bool.TryParse(Environment.GetEnvironmentVariable("PIDEBUG"), out isDev);

                GetLogConfiguration().InitializeConfig(isVerboseLogEnabled || isDev, taxYear);
                _logger.Debug("Logging Initialized");
            }
            catch (Exception e)
            {
                _logger.ErrorException("A problem occurred while initializing logging configuration.", e);
                throw;
            }
        }

        /// <summary>
        /// Returns false for soft stops, meaning neither entitlement is granted or the database is
        /// not usable. It throws for null arguments, for an empty bearer token, or when database or
        /// sync agent setup fails. The three argument checks run before anything is stored or
        /// configured, and logging is set up next, before the token check.
        /// </summary>
        public bool Initialize(ICloudIntegrationConfig cloudIntegrationConfig, ISyncAgentConfig syncAgentConfig, IProductCallBack productCallBack)
        {
            _cloudIntegrationConfig = cloudIntegrationConfig ?? throw new NullReferenceException("ICloudIntegrationConfig cannot be null");
            _syncAgentConfig = syncAgentConfig ?? throw new NullReferenceException("ISyncAgentConfig cannot be null");
            _productCallBack = productCallBack ?? throw new NullReferenceException("IProductCallBack cannot be null");

            InitializeLogging(_syncAgentConfig.TaxYY, _cloudIntegrationConfig.IsVerboseLogEnabled);

            // Validate Bearer Token.
            if (string.IsNullOrEmpty(syncAgentConfig.BearerToken))
            {
                _logger.Error("Bearer token cannot be empty");
                throw new NotLoggedInException("Initialize: Bearer token cannot be empty");
            }


            // Setup stops only when both entitlements are something other than YES. For example,
            // PartnerEntitlement NO with TaxAdvisoryEntitlement YES carries on.
            if (_cloudIntegrationConfig.PartnerIntegrationConfig.PartnerEntitlement != PartnerEntitlement.YES &&
                _cloudIntegrationConfig.TaxAdvisoryConfig.TaxAdvisoryEntitlement != TaxAdvisoryEntitlement.YES)
            {
                _logger.Info($"CAN is not entitled to use Partner integration: {_cloudIntegrationConfig.PartnerIntegrationConfig.PartnerEntitlement}");
                _logger.Info($"CAN is not entitled to use Tax Advisory integration: {_cloudIntegrationConfig.TaxAdvisoryConfig.TaxAdvisoryEntitlement}");
                return false;
            }

            _logger.Debug("Setup initialize starts");

            // set the productCallBack instance
            GetPartnerIntegrationCallBackMgr().SetProductCallBackInterface(_productCallBack);

            try
            {
                // ensure that DB exists, and that it is not in a transient state.
                DBStatus dbStatus = GetSyncDB().Setup(false);
                // Only READY or CORRUPT_DB_RESET let setup continue. Any other status returns
                // false before the sync agent process is touched.
                if (dbStatus.IsNotOneOf(DBStatus.READY, DBStatus.CORRUPT_DB_RESET))
                {
                    _logger.Debug($"DBStatus not in correct state: {dbStatus}");
                    return false;
                }

                // initialize SyncAgent handling.
                GetSyncAgentProcess().Initialize();

                // get current first sync state for the current tax module and data path
                _firstSyncState = GetSyncConfigBusinessContext().GetFirstSyncStateByTaxModuleAndDataPath(_syncAgentConfig.CurrentTaxModule, _syncAgentConfig.CurrentDataPath);
                
                // Activate the sync agent only if the first sync has completed for the data path.
                if (_firstSyncState == FirstSyncState.COMPLETED)
                {
                    _logger.Info($"Activating Sync Agent as current FirstSyncState is: {_firstSyncState}");
                    // A SyncAgentStateException thrown by activation lands in the catch below,
                    // where it is logged and rethrown, so Initialize then never returns true.
                    ActivateSyncAgent(true);
                }
                else
                {
                    _logger.Info($"Moving ahead without Activating Sync Agent as current FirstSyncState is: {_firstSyncState}");
                }
            }
            catch (Exception e)
            {
                _logger.ErrorException("Some problem occurred while initializing Partner Integration bridge", e);
                throw;
            }

            _logger.Debug("Initialze complete");
            return true;
        }

        #region IPartnerIntegrationBridge Methods

        /// <summary>
        /// After Initialize, this returns the instance the caller passed in. Before Initialize, it
        /// resolves one from the factory and keeps it.
        /// </summary>
        public ICloudIntegrationConfig GetCloudIntegrationConfig()
        {
            _logger.Debug("Start");
            if (_cloudIntegrationConfig == null)
            {
                _cloudIntegrationConfig = PartnerIntegrationFactory.Resolve<ICloudIntegrationConfig>();
            }
            return _cloudIntegrationConfig;
        }

        public IPartnerIntegrationCommandFactory GetPartnerIntegrationCommandFactory()
        {
            _logger.Debug("Start");
            if (_partnerIntegrationCommandFactory == null)
            {
                _partnerIntegrationCommandFactory = PartnerIntegrationFactory.Resolve<IPartnerIntegrationCommandFactory>();
            }
            return _partnerIntegrationCommandFactory;
        }

        public ISyncAgentConfig GetSyncAgentConfig()
        {
            _logger.Debug("Start");
            if (_syncAgentConfig == null)
            {
                _syncAgentConfig = PartnerIntegrationFactory.Resolve<ISyncAgentConfig>();
            }
            return _syncAgentConfig;
        }

        /// <summary>
        /// Always re-queries the stored state instead of returning the cached field. It reads
        /// _syncAgentConfig directly rather than through GetSyncAgentConfig, so it relies on
        /// Initialize having run.
        /// </summary>
        public FirstSyncState GetFirstSyncState()
        {
            // Trigger status update.
            _firstSyncState = GetSyncConfigBusinessContext().GetFirstSyncStateByTaxModuleAndDataPath(_syncAgentConfig.CurrentTaxModule, _syncAgentConfig.CurrentDataPath);
            _logger.Debug($"Returned: {_firstSyncState}");
            return _firstSyncState;
        }

        /// <summary>
        /// Without either entitlement, this returns UNKNOWN without touching the sync agent
        /// process. Otherwise it reads the process's current status and caches it in
        /// _syncAgentStatus.
        /// </summary>
        public SyncAgentStatus GetSyncAgentStatus()
        {
            if (_cloudIntegrationConfig.PartnerIntegrationConfig.PartnerEntitlement != PartnerEntitlement.YES && _cloudIntegrationConfig.TaxAdvisoryConfig.TaxAdvisoryEntitlement != TaxAdvisoryEntitlement.YES)
            {
                return SyncAgentStatus.UNKNOWN;
            }

            // Trigger status update.
            _syncAgentStatus = GetSyncAgentProcess().SyncAgentStatus;
            _logger.Debug($"Returned: {_syncAgentStatus}");
            return _syncAgentStatus;
        }

        public bool IsDataPathConfiguredForSync(TaxModule taxModule, string dataPath)
        {
            var retValue = GetSyncConfigBusinessContext().IsDataPathConfiguredForSync(taxModule, dataPath);
            _logger.Debug($"Taxmodule: {taxModule}, Datapath: {dataPath}, Returned: {retValue}");
            return retValue;
        }

        public bool HasFirstSyncSetupCompleted()
        {
            _logger.Debug("Start");
            return GetSyncConfigBusinessContext().HasFirstSyncSetupCompleted();
        }

        /// <param name="toActivate">
        /// If <paramref name="toActivate"/> is <see langword="true"/>, then start the sync agent process by calling Start().
        /// Otherwise call Stop() to stop the sync agent process.
        /// </param>
        public SyncAgentStatus ActivateSyncAgent(bool toActivate)
        {
            _logger.Debug($"Start ToActivate: {toActivate}");
            // Status stays UNKNOWN unless at least one entitlement is YES, so an unentitled caller
            // always reaches the exception below.
            var syncAgentStatus = SyncAgentStatus.UNKNOWN;

            if (_cloudIntegrationConfig.PartnerIntegrationConfig.PartnerEntitlement == PartnerEntitlement.YES || _cloudIntegrationConfig.TaxAdvisoryConfig.TaxAdvisoryEntitlement == TaxAdvisoryEntitlement.YES)
            {
                syncAgentStatus = GetSyncAgentStatus();
            }

            // Activation should happen only if Process is not in Unknown state.
            if (syncAgentStatus == SyncAgentStatus.UNKNOWN)
            {
                _logger.Error($"SyncAgentProcess cannot be activated yet.");
                // UNKNOWN also comes back from the process itself, so an entitled caller whose
                // agent status is still UNKNOWN is refused here too.
                throw new SyncAgentStateException($"SyncAgentProcess cannot be activated yet. Current SyncAgentStatus: {syncAgentStatus}", syncAgentStatus);
            }

            if (toActivate)
            {
                // do not start, if it is already running.
                if (syncAgentStatus == SyncAgentStatus.RUNNING)
                {
                    // Activating an agent that is already running is a no-op that reports RUNNING
                    // without calling Start.
                    return syncAgentStatus;
                }
                // Start must report RUNNING; any other returned status is thrown inside the
                // exception. For example, STOPPED then Start returning RUNNING yields RUNNING.
                syncAgentStatus = GetSyncAgentProcess().Start();
                if (syncAgentStatus == SyncAgentStatus.RUNNING)
                {
                    _logger.Debug($"SyncAgentProcess.Start was complete.");
                }
                else
                {
                    _logger.Error($"SyncAgentProcess.Start failed.");
                    throw new SyncAgentStateException($"SyncAgentProcess.Start failed. Current SyncAgentStatus: {syncAgentStatus}", syncAgentStatus);
                }
            }
            else
            {
                // do not stop, if it is already stopped.
                if (syncAgentStatus == SyncAgentStatus.STOPPED)
                {
                    // Stopping an agent that is already stopped returns STOPPED without calling
                    // Stop.
                    return syncAgentStatus;
                }
                // Stop must report STOPPED; any other status leads to a SyncAgentStateException
                // that carries that status.
                syncAgentStatus = GetSyncAgentProcess().Stop();
                if (syncAgentStatus == SyncAgentStatus.STOPPED)
                {
                    _logger.Debug($"SyncAgentProcess.Stop was complete.");
                }
                else
                {
                    _logger.Error($"SyncAgentProcess.Stop failed.");
                    throw new SyncAgentStateException($"SyncAgentProcess.Stop failed. Current SyncAgentStatus: {syncAgentStatus}", syncAgentStatus);
                }
            }

            return syncAgentStatus;
        }

        public void SetPreviousYearIntegrationState(bool isAlreadyIntegrated)
        {
            _logger.Debug("Start");
            // Goes through GetCloudIntegrationConfig, so it works before Initialize by resolving a
            // config from the factory.
            GetCloudIntegrationConfig().IsPreviousYearIntegrated = isAlreadyIntegrated;
        }

        public IList GetClientsWithNoEngagement(TaxModule taxModule, string dataPath)
        {
            _logger.Debug("Start");
            try
            {
                // Returns null both for a data path not configured for sync and on any exception,
                // where only the message is logged. Callers therefore have to treat null as "no
                // list".
                if (!IsDataPathConfiguredForSync(taxModule, dataPath)) return null;
                //sorted by descending
                return GetClientBusinessContext().GetClientsWithNoEngagement(taxModule).OrderByDescending(o => o.ClientLastUpdatedTimeInService).ToList();
            }
            catch (Exception e)
            {
                _logger.Error("Exception : " + e.Message);
            }
            return null;
        }

        #endregion IPartnerIntegrationBridge Methods

        #region Private member functions

        /// <summary>
        /// Each private getter resolves its collaborator on first call and reuses it for the rest
        /// of this bridge's life.
        /// </summary>
        private ISyncDB GetSyncDB()
        {
            if (_syncDB == null)
            {
                _syncDB = PartnerIntegrationFactory.Resolve<ISyncDB>();
            }
            return _syncDB;
        }

        private ISyncAgentProcess GetSyncAgentProcess()
        {
            if (_syncAgentProcess == null)
            {
                _syncAgentProcess = PartnerIntegrationFactory.Resolve<ISyncAgentProcess>();
            }
            return _syncAgentProcess;
        }

        private ISyncConfigBusinessContext GetSyncConfigBusinessContext()
        {
            if (_syncConfigBusinessContext == null)
            {
                _syncConfigBusinessContext = PartnerIntegrationFactory.Resolve<ISyncConfigBusinessContext>();
            }
            return _syncConfigBusinessContext;
        }

        private IPartnerIntegrationCallBackMgr GetPartnerIntegrationCallBackMgr()
        {
            if (_partnerIntegrationCallBackMgr == null)
            {
                _partnerIntegrationCallBackMgr = PartnerIntegrationFactory.Resolve<IPartnerIntegrationCallBackMgr>();
            }
            return _partnerIntegrationCallBackMgr;
        }

        private ILogConfiguration GetLogConfiguration()
        {
            if (_logConfiguration == null)
            {
                _logConfiguration = PartnerIntegrationFactory.Resolve<ILogConfiguration>();
            }
            return _logConfiguration;
        }

        private IClientBusinessContext GetClientBusinessContext()
        {
            if (_clientBusinessContext == null)
            {
                _clientBusinessContext = PartnerIntegrationFactory.Resolve<IClientBusinessContext>();
            }
            return _clientBusinessContext;
        }

        #endregion


    }
}
