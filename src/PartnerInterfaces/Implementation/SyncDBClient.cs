/*
 * One Client row as read by ClientBusinessContext: the name and the last update time in the
 * service.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class SyncDBClient : ISyncDBClient
    {
        public string ClientName { get; set; }
        public DateTime ClientLastUpdatedTimeInService { get; set; }
    }
}
