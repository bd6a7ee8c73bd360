/*
 * Pages the integration view can show. HOME is the default value.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums
{
    public enum ProductPage
    {
        HOME,
        CLIENT_LIST
    }
}
