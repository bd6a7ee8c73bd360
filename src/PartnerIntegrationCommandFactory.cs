/*
 * Hands out command and tax-return-data objects by resolving them from PartnerIntegrationFactory
 * on every call. Unlike the bridge's getters, it caches nothing, so what each call returns depends
 * only on how the type was registered.
 */
using NLog;
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.Bridge
{
    public class PartnerIntegrationCommandFactory : IPartnerIntegrationCommandFactory
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        public PartnerIntegrationCommandFactory()
        {
        }

        #region  IPartnerIntegrationCommandFactory Methods

        /// <summary>
        /// Each getter logs and then asks the factory again. The three types it serves were
        /// registered with the false flag in BridgeDependencies.
        /// </summary>
        public IFirmCommand GetFirmCommand()
        {
            _logger.Debug("Start");
            return PartnerIntegrationFactory.Resolve<IFirmCommand>();
        }

        public ISyncCommand GetSyncCommand()
        {
            _logger.Debug("Start");
            return PartnerIntegrationFactory.Resolve<ISyncCommand>();
        }

        public ITaxReturnData GetTaxReturnData()
        {
            _logger.Debug("Start");
            return PartnerIntegrationFactory.Resolve<ITaxReturnData>();
        }

        
        #endregion IPartnerIntegrationCommandFactory Methods

        
    }
}
