/*
 * Contract for reading the clients of one tax module that have no engagement.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System.Collections.Generic;

namespace PartnerIntegration.Core.Interfaces
{
    public interface IClientBusinessContext
    {
        IEnumerable<ISyncDBClient> GetClientsWithNoEngagement(TaxModule taxModule);
    }
}
