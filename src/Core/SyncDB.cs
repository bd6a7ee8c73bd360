/*
 * Prepares and opens the SQLite sync DB. Setup runs an integrity check and creates both tables if
 * they are missing. A failed check, or a SQLite corrupt or not-a-database error, deletes the file
 * and builds an empty one. Any other failure is logged and returned as NOT_READY. Every other
 * class that reads the data goes through OpenConnection, which opens a new connection on each call
 * that the caller must dispose.
 */
using Microsoft.Data.Sqlite;
using NLog;
using PartnerIntegration.Core.Interfaces;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using System;
using System.IO;

namespace PartnerIntegration.Core
{
    /// <summary>
    /// The SQLite file shared with the sync agent, which fills it; enums are stored by name and
    /// times as ISO 8601 text.
    /// </summary>
    public class SyncDB : ISyncDB
    {
        /// <summary>
        /// These are the SQLite result codes for a damaged file and for a file that is not a
        /// database. Only these two lead to the reset path; any other SqliteException goes to the
        /// outer catch.
        /// </summary>
        private const int SQLITE_CORRUPT = 11;
        private const int SQLITE_NOTADB = 26;
        /// <summary>
        /// IF NOT EXISTS lets this run on every Setup while keeping existing tables and rows. All
        /// columns are TEXT to match the storage of names and times as text.
        /// </summary>
        private const string CreateTablesSql =
            "CREATE TABLE IF NOT EXISTS SyncConfig (TaxModule TEXT NOT NULL, DataPath TEXT NOT NULL, FirstSyncState TEXT NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS Client (ClientName TEXT NOT NULL, TaxModule TEXT NOT NULL, EngagementId TEXT, ClientLastUpdatedTimeInService TEXT NOT NULL);";
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly ISyncAgentConfig _syncAgentConfig;

        public SyncDB(ISyncAgentConfig syncAgentConfig)
        {
            _syncAgentConfig = syncAgentConfig;
        }

        public DBStatus Setup(bool forceReset)
        {
            try
            {
                // Example: with forceReset true, the file is deleted, CheckAndCreateTables makes a
                // new empty one, and Setup returns READY rather than CORRUPT_DB_RESET.
                if (forceReset)
                {
                    // File.Delete does not throw for a missing file, so a reset also works on a
                    // first run.
                    File.Delete(_syncAgentConfig.SyncDBPath);
                }
                try
                {
                    // False means integrity_check found damage, and that case also falls through
                    // to the reset below.
                    if (CheckAndCreateTables())
                    {
                        return DBStatus.READY;
                    }
                }
                catch (SqliteException e) when (e.SqliteErrorCode == SQLITE_CORRUPT || e.SqliteErrorCode == SQLITE_NOTADB)
                {
                    _logger.ErrorException("Sync DB is not a database", e);
                }

                // A corrupt file is made anew.
                File.Delete(_syncAgentConfig.SyncDBPath);
                // If this second attempt throws, the outer catch turns it into NOT_READY.
                CheckAndCreateTables();
                _logger.Info($"Sync DB was reset: {_syncAgentConfig.SyncDBPath}");
                return DBStatus.CORRUPT_DB_RESET;
            }
            catch (Exception e)
            {
                _logger.ErrorException($"Sync DB cannot be opened: {_syncAgentConfig.SyncDBPath}", e);
                return DBStatus.NOT_READY;
            }
        }

        /// <summary>
        /// Pooling is off so that no handle stays open on the file between calls.
        /// </summary>
        public SqliteConnection OpenConnection()
        {
            // Opening creates the file if it is missing, because the default open mode is
            // ReadWriteCreate.
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = _syncAgentConfig.SyncDBPath, Pooling = false }.ToString());
            connection.Open();
            return connection;
        }

        private bool CheckAndCreateTables()
        {
            using (var connection = OpenConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA integrity_check";
                // integrity_check returns the single row 'ok' for a sound file. Otherwise the
                // first row holds a problem description, so any other value counts as damage.
                if ((string)command.ExecuteScalar() != "ok")
                {
                    return false;
                }
                // The tables are created only after the check has passed, on the same connection.
                command.CommandText = CreateTablesSql;
                command.ExecuteNonQuery();
                return true;
            }
        }
    }
}
