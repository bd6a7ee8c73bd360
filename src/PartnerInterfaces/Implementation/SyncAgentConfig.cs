/*
 * Settings bag of plain properties. SyncDB and SyncAgentProcess keep this object and read its
 * values at each use, so later changes take effect on their next call.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class SyncAgentConfig : ISyncAgentConfig
    {
        public string TaxYY { get; set; }
        public string BearerToken { get; set; }
        public TaxModule CurrentTaxModule { get; set; }
        public string CurrentDataPath { get; set; }
        public string SyncDBPath { get; set; }
        public string SyncAgentPath { get; set; }
    }
}
