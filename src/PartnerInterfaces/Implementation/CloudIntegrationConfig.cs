/*
 * Holds the cloud settings given to the bridge and the view: two flags that can be set at any
 * time, plus the partner and tax advisory configs fixed at construction. The nested config
 * references are get-only, but their entitlement values stay writable.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class CloudIntegrationConfig : ICloudIntegrationConfig
    {
        public CloudIntegrationConfig(IPartnerIntegrationConfig partnerIntegrationConfig, ITaxAdvisoryConfig taxAdvisoryConfig)
        {
            PartnerIntegrationConfig = partnerIntegrationConfig;
            TaxAdvisoryConfig = taxAdvisoryConfig;
        }

        public bool IsVerboseLogEnabled { get; set; }
        public bool IsPreviousYearIntegrated { get; set; }
        public IPartnerIntegrationConfig PartnerIntegrationConfig { get; }
        public ITaxAdvisoryConfig TaxAdvisoryConfig { get; }
    }
}
