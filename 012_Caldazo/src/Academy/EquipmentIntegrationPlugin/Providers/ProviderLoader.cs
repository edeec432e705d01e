/*
 * Builds four tables, one each for turnstile, keyboard, printer and fingerprint reader providers.
 * Each table maps a provider class to the attribute that marks it. LoadProviders runs on first use
 * of the singleton. It scans every type in this assembly, then every file in the plugin folder for
 * the process bitness, and passes each type to the four Load*Type methods. Each of those methods
 * reads one attribute kind and, when the type has it, stores it with the type as the key.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.PrinterReader.Attributes;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard;
using TalnoZa.Patterns;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers
{
    internal class ProviderLoader : SingletonPattern<ProviderLoader>
    {
        private readonly Hashtable _turnstileProviders = new Hashtable();
        private readonly Hashtable _keyboardProviders = new Hashtable();
        private readonly Hashtable _printerProviders = new Hashtable();
        private readonly Hashtable _fingerprintReaderProviders = new Hashtable();

        /// <summary>
        /// The properties return the tables themselves, so callers see entries added by a later
        /// LoadProviders call.
        /// </summary>
        public Hashtable TurnstileProviders { get { return _turnstileProviders; } }
        public Hashtable PrinterProviders { get { return _printerProviders; } }
        public Hashtable FingerprintReaderProviders { get { return _fingerprintReaderProviders; } }

        public Hashtable KeyboardProviders
        {
            get { return _keyboardProviders; }
        }

        /// <summary>
        /// The tables are filled when the registry is first used (the settings screens' model lists).
        /// </summary>
        protected override void OnCreate()
        {
            LoadProviders();
        }

        public void LoadProviders()
        {
            _turnstileProviders.Clear();
            foreach (var type in GetType().Assembly.GetTypes())
            {
                LoadTurnstileType(type);
                LoadFingerPrintType(type);
                LoadPrinterType(type);
                LoadKeyboardType(type);
            }

            // The folder name is appended to the application base directory, so a 64-bit process
            // searches Plugins64 and a 32-bit one searches Plugins32.
            var path = AppDomain.CurrentDomain.BaseDirectory;
            path += !Environment.Is64BitProcess ? @"Plugins32" : @"Plugins64";
            if (Directory.Exists(path))
            {
                foreach (var file in Directory.GetFiles(path))
                {
                    try
                    {
                        // GetTypes runs before any registration, so a file that cannot be loaded,
                        // or whose types cannot be listed, adds nothing and the scan moves on to
                        // the next file. If an exception is thrown inside the inner loop, the
                        // entries already added from that file stay.
                        var types = AssemblyUtil.LoadFrom(file).GetTypes();
                        foreach (var type in types)
                        {
                            LoadTurnstileType(type);
                            LoadFingerPrintType(type);
                            LoadPrinterType(type);
                            LoadKeyboardType(type);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }
        }

        private void LoadFingerPrintType(Type type)
        {
            var attr = type.GetCustomAttributes(typeof(FingerprintPluginAttribute), true).Cast<FingerprintPluginAttribute>().SingleOrDefault();
            if (attr != null)
            {
                _fingerprintReaderProviders[type] = attr;
            }
        }

        private void LoadPrinterType(Type type)
        {
            var attr = type.GetCustomAttributes(typeof(PrinterProviderAttribute), true).Cast<PrinterProviderAttribute>().SingleOrDefault();
            if (attr != null)
            {
                _printerProviders[type] = attr;
            }
        }

        private void LoadTurnstileType(Type type)
        {
            // TurnstileProviderAttribute declares no AttributeUsage, so it is inherited. With
            // inherit set to true, a subclass of a marked class is also registered, under its own
            // type.
            var attr = type.GetCustomAttributes(typeof(TurnstileProviderAttribute), true).Cast<TurnstileProviderAttribute>().SingleOrDefault();
            if (attr != null)
            {
                // Keys are types, and assigning through the indexer replaces any earlier entry for
                // the same type.
                _turnstileProviders[type] = attr;
            }
        }

        private void LoadKeyboardType(Type type)
        {
            var attr = type.GetCustomAttributes(typeof(KeyboardProviderAttribute), true).Cast<KeyboardProviderAttribute>().SingleOrDefault();
            if (attr != null)
            {
                _keyboardProviders[type] = attr;
            }
        }
    }
}
