/*
 * Converts the appSettings value for a key to T, or returns defaultValue when the key is absent.
 */
using System;
using System.Configuration;

namespace SelraNia.Common.Config
{
    public static class ConfigReader
    {
        public static T GetValue<T>(string key, T defaultValue) =>
            ConfigurationManager.AppSettings[key] is string value ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;
    }
}
