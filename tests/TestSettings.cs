using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Tests
{
    /// <summary>
    /// The tests run in the test host's own AppDomain (xunit.runner.json: the forms need an entry
    /// assembly), whose configuration file is the host's. Load() puts the appSettings of the tests'
    /// App.config (bin/Tests.dll.config), which point the network at this machine, in their place.
    /// </summary>
    static class TestSettings
    {
        static TestSettings()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Assembly.GetExecutingAssembly().Location + ".config");
            foreach (XmlElement add in config.SelectNodes("/configuration/appSettings/add"))
            {
                Set(add.GetAttribute("key"), add.GetAttribute("value"));
            }
        }

        public static void Load()
        {
        }

        // Sets one setting; null removes it.
        public static void Set(string key, string value)
        {
            // Mono's AppSettings hands out a new copy at each call: change the configuration behind it.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system, null);
            config.AppSettings.Settings.Remove(key);
            if (value != null)
                config.AppSettings.Settings.Add(key, value);
        }
    }
}
