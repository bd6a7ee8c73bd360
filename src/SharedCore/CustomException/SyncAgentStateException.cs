/*
 * Exception that carries, alongside its message, the sync agent status at the time it was thrown,
 * exposed through a get-only property.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using System;

namespace PartnerIntegration.SharedCore.CustomException
{
    public class SyncAgentStateException : Exception
    {
        public SyncAgentStateException(string message, SyncAgentStatus syncAgentStatus) : base(message)
        {
            SyncAgentStatus = syncAgentStatus;
        }

        public SyncAgentStatus SyncAgentStatus { get; }
    }
}
