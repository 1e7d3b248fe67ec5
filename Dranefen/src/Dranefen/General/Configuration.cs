using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Dranefen.General {
    /// <summary>
    /// A named set of settings with defaults, stored in a plain file of the configuration folder
    /// </summary>
    public abstract class Configuration {
        #region Stored form
        public class StoredParameter {
            [XmlAttribute]
            public string Key;
            [XmlElement("Value")]
            public string[] Values;
        }
        #endregion

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(StoredParameter[]), new XmlRootAttribute("Configuration"));
        private readonly ConfigurationParameters parameters = new ConfigurationParameters();
        private readonly string name;

        public event EventHandler SavingConfiguration;
        public event EventHandler ConfigurationSaved;

        protected Configuration(string name) {
            this.name = name;
            LoadDefaults();
            LoadConfiguration();
        }

        /// <summary>
        /// The folder that holds every configuration file, beside the thumbnail cache
        /// </summary>
        internal static DirectoryInfo Folder {
            get { return Directory.CreateDirectory(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dranefen"), "Configuration")); }
        }

        protected string FileName {
            get { return Path.Combine(Folder.FullName, name + ".config"); }
        }

        public ConfigurationParameters Parameters {
            get { return parameters; }
        }

        public abstract void LoadDefaults();

        public virtual ConfigurationPanel ConfigurationPanel {
            get { return null; }
        }

        /// <summary>
        /// Reads the stored values; returns false when the file cannot be read
        /// </summary>
        public bool LoadConfiguration() {
            if (!File.Exists(FileName))
                return true;
            try {
                using (FileStream stream = File.OpenRead(FileName))
                    foreach (StoredParameter parameter in (StoredParameter[])serializer.Deserialize(stream))
                        parameters.SetParameter(parameter.Key, parameter.Values ?? new string[0]);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        public void SaveConfiguration() {
            if (SavingConfiguration != null)
                SavingConfiguration(this, EventArgs.Empty);

            List<StoredParameter> stored = new List<StoredParameter>();
            lock (parameters.Values)
                foreach (KeyValuePair<string, string[]> pair in parameters.Values) {
                    StoredParameter parameter = new StoredParameter();
                    parameter.Key = pair.Key;
                    parameter.Values = pair.Value;
                    stored.Add(parameter);
                }
            using (FileStream stream = File.Create(FileName))
                serializer.Serialize(stream, stored.ToArray());

            if (ConfigurationSaved != null)
                ConfigurationSaved(this, EventArgs.Empty);
        }
    }
}
