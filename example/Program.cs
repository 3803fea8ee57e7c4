/*
 * Creates a licence provider, subscribes console handlers to its server-lost and state-changed
 * events, then attaches with the first argument as product key. On success it prints the licence
 * state and features and detaches; on refusal it prints the provider and server error codes. The
 * provider is disposed when the using block ends.
 */
using System;
using LicenseProviderInterop;

namespace LicenseProviderExample
{
    /// <summary>
    /// Attaches to the licence provider with the product key given as the first argument and
    /// prints the licence state, or the errors when the attach is refused.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            LicenseProvider provider;
            try
            {
                provider = new LicenseProvider();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot create the licence provider LicenseProvider.Provider: " + ex.Message);
                // Exit code 1 is returned only when construction throws.
                return 1;
            }

            using (provider)
            {
                // Handlers are attached before AttachClient, so events raised from the attach
                // onward are printed.
                provider.OnLicenseServerLostEvent += () => Console.WriteLine("Licence server lost");
                provider.OnLicenseStateChangedEvent += (bOldState, bNewState) =>
                    Console.WriteLine("Licence state changed: " + bOldState + " -> " + bNewState);

                if (provider.AttachClient("LicenseProviderExample", enumDTMType.enumDTMType_Device, "Example device",
                                          args[0], "1.0"))
                {
                    Console.WriteLine("Licensed: " + provider.IsLicensed);
                    Console.WriteLine("Features: " + provider.LicenseFeatures);
                    // DetachClient is called only after a successful attach.
                    provider.DetachClient();
                }
                else
                {
                    enumErrorCode ProviderErrorCode;
                    enumErrorCode ServerErrorCode;
                    provider.GetLastError(out ProviderErrorCode, out ServerErrorCode);
                    Console.WriteLine("Attach refused: provider " + ProviderErrorCode + ", server " + ServerErrorCode);
                }
            }
            // A refused attach still ends with exit code 0.
            return 0;
        }
    }
}
