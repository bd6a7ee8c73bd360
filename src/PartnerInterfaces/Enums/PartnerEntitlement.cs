/*
 * Partner entitlement flag. NO is the default value, so an unset config reads NO.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum PartnerEntitlement
    {
        NO,
        YES
    }
}
