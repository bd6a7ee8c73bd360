/*
 * Registers the four core services in the shared factory, each as one shared instance, so every
 * Resolve of an interface returns the same object. Unity fills their constructor parameters when
 * they are first resolved, so the order of these calls does not matter.
 */
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.DependenciesInjector;

namespace PartnerIntegration.Core
{
    public static class CoreDependencies
    {
        public static void Register()
        {
            // Core services are shared by the bridge and by each other.
            PartnerIntegrationFactory.Register<ISyncDB, SyncDB>(true);
            PartnerIntegrationFactory.Register<ISyncAgentProcess, SyncAgentProcess>(true);
            PartnerIntegrationFactory.Register<ISyncConfigBusinessContext, SyncConfigBusinessContext>(true);
            PartnerIntegrationFactory.Register<IClientBusinessContext, ClientBusinessContext>(true);
        }
    }
}
