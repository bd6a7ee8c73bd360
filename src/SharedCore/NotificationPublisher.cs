/*
 * Empty implementation of INotificationPublisher for any type argument.
 */
namespace PartnerIntegration.SharedCore
{
    public class NotificationPublisher<T> : INotificationPublisher<T>
    {
    }
}
