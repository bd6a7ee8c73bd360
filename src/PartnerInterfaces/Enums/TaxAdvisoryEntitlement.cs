/*
 * Tax advisory entitlement flag. NO is the default, so an unset config reads NO.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum TaxAdvisoryEntitlement
    {
        NO,
        YES
    }
}
