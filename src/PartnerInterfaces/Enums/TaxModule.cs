/*
 * Tax module of a config or client row, stored and matched in the sync DB by name.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum TaxModule
    {
        INDIVIDUAL,
        PARTNERSHIP,
        CORPORATION
    }
}
