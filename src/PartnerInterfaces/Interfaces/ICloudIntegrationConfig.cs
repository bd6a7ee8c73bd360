/*
 * Cloud settings: two writable flags plus the partner and tax advisory configs, which cannot be
 * replaced.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ICloudIntegrationConfig
    {
        bool IsVerboseLogEnabled { get; set; }
        bool IsPreviousYearIntegrated { get; set; }
        IPartnerIntegrationConfig PartnerIntegrationConfig { get; }
        ITaxAdvisoryConfig TaxAdvisoryConfig { get; }
    }
}
