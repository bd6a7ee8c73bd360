/*
 * Implements IMinimumDataCheck, which declares no members, so the class holds nothing.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces;

namespace PartnerIntegration.PartnerInterfaces.Implementation
{
    public class MinimumDataCheck : IMinimumDataCheck
    {
    }
}
