/*
 * Registers each bridge-side interface with the implementation PartnerIntegrationFactory should
 * build for it, so later Resolve calls anywhere in the integration can construct these types.
 * PartnerIntegrationBridge's constructor calls Register first and then CoreDependencies.Register,
 * and every one of its lazy getters depends on these mappings being in place. Each mapping passes
 * a boolean flag to the factory. The configuration types, the command factory, the IReconcileData
 * mapping, the callback manager and the graphics info pass true; the rest pass false.
 */
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Implementation;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.SharedCore;
using PartnerIntegration.SharedCore.Log;
using PartnerIntegration.SharedCore.Telemetry;
using PartnerIntegration.UI;
using PartnerIntegration.UI.Interfaces;

namespace PartnerIntegration.Bridge
{
    public static class BridgeDependencies
    {
        /// <summary>
        /// Must run before any Resolve of the interfaces below, otherwise the factory has no
        /// mapping to build from. Each new PartnerIntegrationBridge instance calls this again,
        /// because its constructor invokes it.
        /// </summary>
        public static void Register()
        {
            // Register classes which are accessible by bridge.
            PartnerIntegrationFactory.Register<ISyncAgentConfig, SyncAgentConfig>(true);
            PartnerIntegrationFactory.Register<ICloudIntegrationConfig, CloudIntegrationConfig>(true);
            PartnerIntegrationFactory.Register<IPartnerIntegrationConfig, PartnerIntegrationConfig>(true);
            PartnerIntegrationFactory.Register<ITaxAdvisoryConfig, TaxAdvisoryConfig>(true);
            PartnerIntegrationFactory.Register<IPartnerIntegrationCommandFactory, PartnerIntegrationCommandFactory>(true);
            PartnerIntegrationFactory.Register<IFirmCommand, FirmCommand>(false);
            PartnerIntegrationFactory.Register<ICustomStatus, CustomStatus>(false);
            PartnerIntegrationFactory.Register<ISyncCommand, SyncCommand>(false);
            PartnerIntegrationFactory.Register<ISyncClient, SyncClient>(false);
            PartnerIntegrationFactory.Register<ITaxFiling, TaxFiling>(false);
            PartnerIntegrationFactory.Register<ITaxFilingStatus, FilingStatus>(false);
            PartnerIntegrationFactory.Register<ITaxFilingErrorInfo, ErrorInfo>(false);
            PartnerIntegrationFactory.Register<IDeDupeClients, DeDupeClientByTaxID>(false);
            PartnerIntegrationFactory.Register<IMinimumDataCheck, MinimumDataCheck>(false);
            PartnerIntegrationFactory.Register<ISyncDBClient, SyncDBClient>(false);
            PartnerIntegrationFactory.Register<ICommandData, CommandData>(false);
            PartnerIntegrationFactory.Register<IReconcileFuzzyLogic, ReconcileFuzzyLogic>(false);
            // IReconcileData is backed by the fuzzy-logic reconciler. IReconcileFuzzyLogic also
            // has its own mapping on the line above, so both interfaces can be resolved.
            PartnerIntegrationFactory.Register<IReconcileData, ReconcileDataWithFuzzyLogic>(true);
            PartnerIntegrationFactory.Register<IPartnerIntegrationCallBackMgr, PartnerIntegrationCallBackMgr>(true);
            // These open generic types use the non-generic Type overload because a C# generic type
            // argument cannot name an open generic such as INotificationPublisher<>.
            PartnerIntegrationFactory.Register(typeof(INotificationPublisher<>), typeof(NotificationPublisher<>), false);
            PartnerIntegrationFactory.Register(typeof(INotificationMessages<>), typeof(NotificationMessages<>), false);
            PartnerIntegrationFactory.Register(typeof(INotificationSubscriber<>), typeof(NotificationSubscriber<>), false);
            PartnerIntegrationFactory.Register<ILogConfiguration, LogConfiguration>(false);
            PartnerIntegrationFactory.Register<ITaxReturnData, TaxReturnData>(false);
            PartnerIntegrationFactory.Register<IServiceTelemetry, ServiceTelemetry>(false);
            // PartnershipHostContainer.SetOwnerWindowHandle resolves this type and writes the
            // control's DPI values into it.
            PartnerIntegrationFactory.Register<ISystemGraphicsInfo, SystemGraphicsInfo>(true);
        }
    }
}
