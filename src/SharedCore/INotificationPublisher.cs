/*
 * Generic notification publisher contract that declares no members.
 */
namespace PartnerIntegration.SharedCore
{
    public interface INotificationPublisher<T>
    {
    }
}
