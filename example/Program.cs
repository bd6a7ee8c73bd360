/*
 * Runs the bridge once from the command line. It copies four arguments into the sync agent config,
 * sets the tax year to the current calendar year and the module to INDIVIDUAL, initializes the
 * bridge with an empty product callback, and prints the sync agent status. The exit code is 2 for
 * a wrong argument count, 1 for NotLoggedInException, and 0 otherwise. Other exceptions are not
 * caught here.
 */
using PartnerIntegration.Bridge;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.SharedCore.CustomException;
using System;

namespace PartnerIntegration.Example
{
    /// <summary>
    /// The product's part: fills the configs, initializes the bridge and reports the sync agent.
    /// Entitlement is left to the product's licensing, so it stays NO here.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("Usage: Example.exe <sync DB file> <data path> <sync agent program> <bearer token>");
                return 2;
            }

            var bridge = new PartnerIntegrationBridge();
            ICloudIntegrationConfig cloudIntegrationConfig = bridge.GetCloudIntegrationConfig();
            ISyncAgentConfig syncAgentConfig = bridge.GetSyncAgentConfig();
            syncAgentConfig.SyncDBPath = args[0];
            syncAgentConfig.CurrentDataPath = args[1];
            syncAgentConfig.SyncAgentPath = args[2];
            syncAgentConfig.BearerToken = args[3];
            // Calendar year of the local clock, as text.
            syncAgentConfig.TaxYY = DateTime.Now.Year.ToString();
            syncAgentConfig.CurrentTaxModule = TaxModule.INDIVIDUAL;

            try
            {
                // The configs are filled before this call, so the bridge receives them complete.
                // The agent status is asked for only after initialization.
                Console.WriteLine($"Initialize: {bridge.Initialize(cloudIntegrationConfig, syncAgentConfig, new ProductCallBack())}");
                Console.WriteLine($"Sync agent: {bridge.GetSyncAgentStatus()}");
            }
            catch (NotLoggedInException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// IProductCallBack declares no members, so the empty class satisfies it.
        /// </summary>
        private class ProductCallBack : IProductCallBack
        {
        }
    }
}
