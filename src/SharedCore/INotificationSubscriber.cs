/*
 * Generic notification subscriber contract that declares no members.
 */
namespace PartnerIntegration.SharedCore
{
    public interface INotificationSubscriber<T>
    {
    }
}
