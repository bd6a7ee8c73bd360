/*
 * Contract for holding the partner entitlement, readable and writable.
 */
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IPartnerIntegrationConfig
    {
        PartnerEntitlement PartnerEntitlement { get; set; }
    }
}
