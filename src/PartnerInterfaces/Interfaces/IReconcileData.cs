/*
 * Declares no members; ReconcileDataWithFuzzyLogic implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IReconcileData
    {
    }
}
