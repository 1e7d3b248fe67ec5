/*
 * Describes one release of a product as read from update information XML: version numbers,
 * download locations, installer data, and commands to run before and after installation.
 * XmlSerializer fills the public fields from matching elements. Two instances count as equal when
 * product name and version match.
 */
namespace Dranefen.Update
{
    using System;
    using System.Xml.Serialization;

    [Serializable, XmlRoot("ProductVersion")]
    public sealed class ProductVersion : IEquatable<ProductVersion>
    {
        /// <summary>
        /// Both command arrays use the same item element name and start empty, so a document that
        /// omits a list leaves a zero-length array rather than null.
        /// </summary>
        [XmlArrayItem("Command"), XmlArray("PostprocessCommands")]
        public ExternalCommand[] PostprocessCommands = new ExternalCommand[0];
        [XmlArrayItem("Command"), XmlArray("PreprocessCommands")]
        public ExternalCommand[] PreprocessCommands = new ExternalCommand[0];
        [XmlElement("Content")]
        public VersionContent Content = new VersionContent();
        [XmlElement("DirectDownloadUrl")]
        public string DirectDownloadUrl = string.Empty;
        [XmlElement("DownloadPageUrl")]
        public string DownloadPageUrl = string.Empty;
        [XmlElement("HomePage")]
        public string HomePage = string.Empty;
        [XmlElement("InstallerArguments")]
        public string InstallerArguments = string.Empty;
        [XmlElement("InstallerMD5Hash")]
        public string InstallerMD5Hash = string.Empty;
        [XmlElement("Meta")]
        public VersionMeta Meta = new VersionMeta();
        [XmlElement("MinimumVersionRequired")]
        public SerializableVersion MinimumVersionRequired = SerializableVersion.Empty;
        [XmlElement("Product")]
        public string ProductName = string.Empty;
        /// <summary>
        /// When the XML gives no value, Stage keeps the enum's zero value.
        /// </summary>
        [XmlElement("Stage")]
        public ReleaseStage Stage;
        [XmlElement("Version")]
        public SerializableVersion Version = SerializableVersion.Empty;

        public ProductVersion()
        {
        }

        public ProductVersion(string product, SerializableVersion version)
        {
            this.ProductName = product;
            this.Version = version;
        }

        /// <summary>
        /// Product names are compared with ordinal, case-sensitive string equality, and versions
        /// are compared component by component through SerializableVersion.Equals.
        /// </summary>
        public bool Equals(ProductVersion other)
        {
            return (this.ProductName.Equals(other.ProductName) && this.Version.Equals(other.Version));
        }
    }
}
