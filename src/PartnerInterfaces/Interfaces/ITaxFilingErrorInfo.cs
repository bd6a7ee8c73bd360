/*
 * Declares no members; ErrorInfo implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ITaxFilingErrorInfo
    {
    }
}
