using Microsoft.Data.Sqlite;
using PartnerIntegration.Bridge;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System;
using System.IO;
using Xunit;

// The factory is static: tests must not register at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PartnerIntegration.Tests
{
    /// <summary>
    /// A bridge joined the product's way, its sync DB in a temporary folder and its sync agent the
    /// stub; Dispose stops an agent that is still running.
    /// </summary>
    internal sealed class TestBridge : IDisposable
    {
        public const string InsertSyncConfig = "INSERT INTO SyncConfig (TaxModule, DataPath, FirstSyncState) VALUES ($p0, $p1, $p2)";
        public const string InsertClient = "INSERT INTO Client (ClientName, TaxModule, EngagementId, ClientLastUpdatedTimeInService) VALUES ($p0, $p1, $p2, $p3)";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly PartnerIntegrationBridge Bridge = new PartnerIntegrationBridge();

        public TestBridge()
        {
            Directory.CreateDirectory(Folder);
            Config.TaxYY = "2026";
            Config.BearerToken = "token";
            Config.CurrentTaxModule = TaxModule.INDIVIDUAL;
            Config.CurrentDataPath = "/data/a";
            Config.SyncDBPath = Path.Combine(Folder, "sync.db");
            Config.SyncAgentPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/sync-agent"));
        }

        public ISyncAgentConfig Config => Bridge.GetSyncAgentConfig();

        public bool Initialize(bool isEntitled = true)
        {
            if (isEntitled)
            {
                Bridge.GetCloudIntegrationConfig().PartnerIntegrationConfig.PartnerEntitlement = PartnerEntitlement.YES;
            }
            return Bridge.Initialize(Bridge.GetCloudIntegrationConfig(), Config, new ProductCallBack());
        }

        /// <summary>
        /// Writes rows as the sync agent would, with the values as parameters $p0, $p1, ...
        /// </summary>
        public object Execute(string sql, params object[] values)
        {
            using (var connection = new SqliteConnection($"Data Source={Config.SyncDBPath};Pooling=False"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("$p" + i, values[i] ?? DBNull.Value);
                }
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            if (Bridge.GetSyncAgentStatus() == SyncAgentStatus.RUNNING)
            {
                Bridge.ActivateSyncAgent(false);
            }
            Directory.Delete(Folder, true);
        }

        public class ProductCallBack : IProductCallBack
        {
        }
    }
}
