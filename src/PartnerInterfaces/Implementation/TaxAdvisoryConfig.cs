/*
 * Writable holder for the tax advisory entitlement, which reads NO until set.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class TaxAdvisoryConfig : ITaxAdvisoryConfig
    {
        public TaxAdvisoryEntitlement TaxAdvisoryEntitlement { get; set; }
    }
}
