/*
 * One client read from the sync DB: its name and last service update time.
 */
using System;

namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ISyncDBClient
    {
        string ClientName { get; set; }
        DateTime ClientLastUpdatedTimeInService { get; set; }
    }
}
