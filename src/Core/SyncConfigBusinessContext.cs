/*
 * Answers sync setup questions from the SyncConfig table. Each public query builds a SQL text plus
 * positional values and passes them to ExecuteScalar, which opens a fresh connection per call and
 * returns the first column of the first row, or null when no row matches. The enum arguments are
 * turned into their names, because that is how the table stores them.
 */
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.PartnerInterfaces.Enums;
using System;

namespace PartnerIntegration.Core
{
    /// <summary>
    /// Reads the SyncConfig table: a row for each tax module and data path set up for sync.
    /// </summary>
    public class SyncConfigBusinessContext : ISyncConfigBusinessContext
    {
        private readonly ISyncDB _syncDB;

        public SyncConfigBusinessContext(ISyncDB syncDB)
        {
            _syncDB = syncDB;
        }

        public FirstSyncState GetFirstSyncStateByTaxModuleAndDataPath(TaxModule taxModule, string dataPath)
        {
            var state = ExecuteScalar("SELECT FirstSyncState FROM SyncConfig WHERE TaxModule = $p0 AND DataPath = $p1", taxModule.ToString(), dataPath);
            // No row gives NOT_STARTED. Otherwise the stored name is parsed, for example
            // 'COMPLETED' becomes COMPLETED. A name outside the enum throws ArgumentException.
            return state == null ? FirstSyncState.NOT_STARTED : (FirstSyncState)Enum.Parse(typeof(FirstSyncState), (string)state);
        }

        public bool IsDataPathConfiguredForSync(TaxModule taxModule, string dataPath)
        {
            // Only checks that a row exists; its state value is ignored.
            return ExecuteScalar("SELECT 1 FROM SyncConfig WHERE TaxModule = $p0 AND DataPath = $p1", taxModule.ToString(), dataPath) != null;
        }

        public bool HasFirstSyncSetupCompleted()
        {
            // True if any row, for any module or path, has reached COMPLETED.
            return ExecuteScalar("SELECT 1 FROM SyncConfig WHERE FirstSyncState = $p0", FirstSyncState.COMPLETED.ToString()) != null;
        }

        private object ExecuteScalar(string sql, params object[] values)
        {
            using (var connection = _syncDB.OpenConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    // Names follow argument position: the first value binds $p0 and the second
                    // $p1. The SQL and the arguments must therefore use the same order.
                    command.Parameters.AddWithValue("$p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
