/*
 * Writable holder for the partner entitlement, which reads NO until set because NO is the enum
 * default.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class PartnerIntegrationConfig : IPartnerIntegrationConfig
    {
        public PartnerEntitlement PartnerEntitlement { get; set; }
    }
}
