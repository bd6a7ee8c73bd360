/*
 * Lists the clients of one tax module that have no engagement id, read from the Client table of
 * the sync DB. Each call opens its own connection, fills a new list with one resolved
 * ISyncDBClient per matching row, and disposes the reader, command and connection before
 * returning.
 */
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PartnerIntegration.Core
{
    public class ClientBusinessContext : IClientBusinessContext
    {
        private readonly ISyncDB _syncDB;

        public ClientBusinessContext(ISyncDB syncDB)
        {
            _syncDB = syncDB;
        }

        public IEnumerable<ISyncDBClient> GetClientsWithNoEngagement(TaxModule taxModule)
        {
            var clients = new List<ISyncDBClient>();
            using (var connection = _syncDB.OpenConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT ClientName, ClientLastUpdatedTimeInService FROM Client WHERE TaxModule = $taxModule AND EngagementId IS NULL";
                // Tax modules are stored by enum name, so INDIVIDUAL is matched as the text
                // 'INDIVIDUAL'.
                command.Parameters.AddWithValue("$taxModule", taxModule.ToString());
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The list holds distinct clients only if ISyncDBClient resolves to a new
                        // instance on each call.
                        var client = PartnerIntegrationFactory.Resolve<ISyncDBClient>();
                        client.ClientName = reader.GetString(0);
                        // RoundtripKind keeps a trailing Z as a UTC time. A malformed string
                        // throws FormatException and ends the whole call.
                        client.ClientLastUpdatedTimeInService = DateTime.Parse(reader.GetString(1), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        clients.Add(client);
                    }
                }
            }
            // No matching rows give an empty list, not null.
            return clients;
        }
    }
}
