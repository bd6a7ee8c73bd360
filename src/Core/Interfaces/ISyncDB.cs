/*
 * Contract for preparing the sync DB file and opening connections to it.
 */
using Microsoft.Data.Sqlite;
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.Core.Interfaces
{
    public interface ISyncDB
    {
        DBStatus Setup(bool forceReset);
        SqliteConnection OpenConnection();
    }
}
