/*
 * Contract for setting up logging from the verbose flag and the tax year.
 */
namespace PartnerIntegration.SharedCore.Log
{
    public interface ILogConfiguration
    {
        void InitializeConfig(bool isVerboseLogEnabled, string taxYear);
    }
}
