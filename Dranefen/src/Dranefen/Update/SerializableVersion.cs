/*
 * Wraps System.Version so that it can be written to and read from XML as plain text content, and
 * compared or tested for equality component by component. Empty holds the components 0, 0, 0, 0.
 */
namespace Dranefen.Update
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public sealed class SerializableVersion : IEquatable<SerializableVersion>, IComparable, IXmlSerializable
    {
        public static readonly SerializableVersion Empty = new SerializableVersion(0, 0, 0, 0);
        private Version _version;

        public SerializableVersion()
        {
            this._version = new Version();
        }

        public SerializableVersion(string version)
        {
            this._version = new Version(version);
        }

        public SerializableVersion(int major, int minor, int build, int revision)
        {
            this._version = new Version(major, minor, build, revision);
        }

        public int CompareTo(object obj)
        {
            if (!(obj is SerializableVersion))
            {
                throw new ArgumentException("");
            }
            SerializableVersion other = obj as SerializableVersion;
            Version version = new Version(this.Major, this.Minor, this.Build, this.Revision);
            Version otherVersion = new Version(other.Major, other.Minor, other.Build, other.Revision);
            return version.CompareTo(otherVersion);
        }

        /// <summary>
        /// Equality means CompareTo returns zero, so it throws on null in the same way.
        /// </summary>
        public bool Equals(SerializableVersion other)
        {
            return (this.CompareTo(other) == 0);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Consumes the wrapper element and parses its text with the Version string constructor,
        /// which throws on text that is not two to four numeric parts.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            this._version = new Version(reader.ReadString());
            reader.ReadEndElement();
        }

        public override string ToString()
        {
            return this._version.ToString();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteRaw(this._version.ToString());
        }

        public int Build
        {
            get { return this._version.Build; }
        }

        public int Major
        {
            get { return this._version.Major; }
        }

        public int Minor
        {
            get { return this._version.Minor; }
        }

        public int Revision
        {
            get { return this._version.Revision; }
        }
    }
}
