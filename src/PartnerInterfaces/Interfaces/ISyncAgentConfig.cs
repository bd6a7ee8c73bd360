/*
 * Settings the host fills before initializing the bridge: tax year text, bearer token, current
 * module and data path, and the sync DB and agent file paths.
 */
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ISyncAgentConfig
    {
        string TaxYY { get; set; }
        string BearerToken { get; set; }
        TaxModule CurrentTaxModule { get; set; }
        string CurrentDataPath { get; set; }
        string SyncDBPath { get; set; }
        string SyncAgentPath { get; set; }
    }
}
