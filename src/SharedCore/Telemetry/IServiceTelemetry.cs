/*
 * Telemetry contract that declares no members.
 */
namespace PartnerIntegration.SharedCore.Telemetry
{
    public interface IServiceTelemetry
    {
    }
}
