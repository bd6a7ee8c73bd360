/*
 * Keeps the product callback the host hands in. A later call replaces the earlier callback, and
 * nothing in this class reads it back.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class PartnerIntegrationCallBackMgr : IPartnerIntegrationCallBackMgr
    {
        private IProductCallBack _productCallBack;

        public void SetProductCallBackInterface(IProductCallBack productCallBack)
        {
            _productCallBack = productCallBack;
        }
    }
}
