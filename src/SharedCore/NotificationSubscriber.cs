/*
 * Empty implementation of INotificationSubscriber for any type argument.
 */
namespace PartnerIntegration.SharedCore
{
    public class NotificationSubscriber<T> : INotificationSubscriber<T>
    {
    }
}
