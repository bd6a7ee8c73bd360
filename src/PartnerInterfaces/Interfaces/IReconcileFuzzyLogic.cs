/*
 * Declares no members; ReconcileFuzzyLogic implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IReconcileFuzzyLogic
    {
    }
}
