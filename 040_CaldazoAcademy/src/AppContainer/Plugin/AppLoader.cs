/*
 * Finds, creates and starts plugins from DLLs in the application's base directory, and keeps them
 * in one shared instance, sorted by their Order value. LoadPlugins does the discovery and stores
 * the sorted list. Plugins and LoadMainArgs only read that list, so LoadPlugins must succeed first
 * or LoadMainArgs fails on a null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib;

namespace Caldazo.Academy.AppContainer.Plugin
{
    public class AppLoader
    {
        private static readonly AppLoader _instance = new AppLoader();
        private bool _hasPluginsLoaded = false;

        public static AppLoader Instance { get { return _instance; } }
        
        public List<IAppPlugin> Plugins
        { 
            get 
            {
                return _plugins;
            } 
        }
        /// <summary>
        /// Stays null until LoadPlugins finishes without an exception.
        /// </summary>
        private List<IAppPlugin> _plugins = null;

        public void LoadPlugins()
        {
            try
            {
                // Any exception from loading, creating or starting a plugin leaves Plugins as it
                // was (null on first call) and loaded flag false, and goes on to the caller.
                _plugins = GetApplicationPlugins().OrderBy(item => item.Order).ToList();

                _hasPluginsLoaded = true;
            }
            catch (Exception)
            {
                _hasPluginsLoaded = false;
                throw;
            }
        }

        private List<IAppPlugin> GetApplicationPlugins()
        {
            List<Assembly> assemblies = new List<Assembly>();
            // Every file whose name ends in Plugin.dll is loaded, and a file that is not a valid
            // assembly throws and stops the whole load.
            Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*Plugin.dll").ToList().ForEach(item =>
            {
                var assembly = Assembly.LoadFile(item);
                assemblies.Add(assembly);
            });
            
            List<IAppPlugin> pluginList = new List<IAppPlugin>();
            
            foreach (var assembly in assemblies)
            {
                // Assemblies whose full name, lowercased, contains equipament are still loaded,
                // but none of their types are scanned.
                if (assembly.GetName().ToString().ToLower().IndexOf("equipament") == -1)
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        AppPluginAttribute attribute = type.GetCustomAttributes(
                        typeof(AppPluginAttribute), true).Cast<AppPluginAttribute>().SingleOrDefault();
                        if (attribute != null)
                        {
                            // The marked type needs a public parameterless constructor and must
                            // implement IAppPlugin, or this throws.
                            IAppPlugin plugin = (IAppPlugin)Activator.CreateInstance(type);
                            pluginList.Add(plugin);
                            // Background processes start as each plugin is created, before
                            // sorting, so they run in file and type order rather than by Order.
                            plugin.StartBackgroundProcesses();
                        }
                    }
                }
            }
            
            return pluginList;
            
        }

        public void LoadMainArgs(string[] args)
        {
            // args must have at least one element. The first plugin whose Name matches args[0],
            // ignoring case, gets the whole array, and no match does nothing.
            if ((_plugins.Any(item => item.Name.ToLower() == args[0].ToLower())))
                _plugins.First(item => item.Name.ToLower() == args[0].ToLower()).LoadMainArgs(args);
        }
    }
}
