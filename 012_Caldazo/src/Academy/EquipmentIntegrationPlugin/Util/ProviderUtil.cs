using System;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin
{
    /// <summary>
    /// A device printer is named "ProviderId:{id}" in the printer choices (PrintManager tells it
    /// from a Windows printer by that name); its record holds the station that drives it.
    /// </summary>
    public static class ProviderUtil
    {
        private const string ProviderIdPrefix = "ProviderId:";

        /// <summary>The record id in a device printer's name, or -1 for any other name.</summary>
        public static long ExtractProvierId(string printerName)
        {
            long id;
            if (printerName != null && printerName.StartsWith(ProviderIdPrefix, StringComparison.OrdinalIgnoreCase) &&
                long.TryParse(printerName.Substring(ProviderIdPrefix.Length).Trim(), out id))
                return id;
            return -1;
        }

        /// <summary>The address of the station that drives the device (Constants.ProviderType).</summary>
        public static string ProviderAddress(long id, int providerType)
        {
            if (providerType == Constants.ProviderType.Printer)
                return Printer.Exists(id) ? new Printer(id).Address : string.Empty;
            if (providerType == Constants.ProviderType.FingerPrintReader)
                return new FingerprintReader(id).Address;
            return new Lib.DataObjects.Turnstile(id).Address;
        }
    }
}
