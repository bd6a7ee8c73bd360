/*
 * Contract for holding the tax advisory entitlement, readable and writable.
 */
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ITaxAdvisoryConfig
    {
        TaxAdvisoryEntitlement TaxAdvisoryEntitlement { get; set; }
    }
}
