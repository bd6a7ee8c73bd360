/*
 * Empty implementation of INotificationMessages for any type argument.
 */
namespace PartnerIntegration.SharedCore
{
    public class NotificationMessages<T> : INotificationMessages<T>
    {
    }
}
