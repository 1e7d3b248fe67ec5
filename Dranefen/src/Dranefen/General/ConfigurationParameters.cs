using System;
using System.Collections.Generic;

namespace Dranefen.General {
    /// <summary>
    /// Holds the named values of a configuration, each with its default
    /// </summary>
    public class ConfigurationParameters {
        private readonly Dictionary<string, string[]> values = new Dictionary<string, string[]>();
        private readonly Dictionary<string, string[]> defaults = new Dictionary<string, string[]>();

        internal Dictionary<string, string[]> Values {
            get { return values; }
        }

        public void SetDefaultParameter(string key, string value) {
            SetDefaultParameter(key, new string[] { value });
        }
        public void SetDefaultParameter(string key, string[] values) {
            defaults[key] = values;
        }
        public void SetDefaultEnumParameter<T>(string key, T value) {
            SetDefaultParameter(key, value.ToString());
        }
        public string GetDefaultParameter(string key) {
            string[] found;
            return defaults.TryGetValue(key, out found) && found.Length > 0 ? found[0] : null;
        }

        public void SetParameter(string key, string value) {
            SetParameter(key, new string[] { value });
        }
        public void SetParameter(string key, string[] values) {
            lock (this.values)
                this.values[key] = values;
        }
        public void SetEnumParameter<T>(string key, T value) {
            SetParameter(key, value.ToString());
        }

        public string[] GetParameterValues(string key) {
            string[] found;
            lock (values)
                if (values.TryGetValue(key, out found))
                    return found;
            return defaults.TryGetValue(key, out found) ? found : new string[0];
        }
        public string GetParameter(string key) {
            string[] found = GetParameterValues(key);
            return found.Length > 0 ? found[0] : null;
        }
        public T GetEnumParameter<T>(string key) {
            return (T)Enum.Parse(typeof(T), GetParameter(key));
        }
    }
}
