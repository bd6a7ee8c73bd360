/*
 * Generic notification messages contract that declares no members.
 */
namespace PartnerIntegration.SharedCore
{
    public interface INotificationMessages<T>
    {
    }
}
