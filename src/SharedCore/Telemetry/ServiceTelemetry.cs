/*
 * Empty implementation of IServiceTelemetry.
 */
namespace PartnerIntegration.SharedCore.Telemetry
{
    public class ServiceTelemetry : IServiceTelemetry
    {
    }
}
