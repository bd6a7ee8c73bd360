/*
 * Implements ISyncClient, which declares no members, so the class holds nothing.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class SyncClient : ISyncClient
    {
    }
}
