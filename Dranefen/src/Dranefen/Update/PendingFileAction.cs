/*
 * Records one file operation as four strings (an action, a temporary name, a real name and a
 * target path) and writes them out through custom XML serialization. Instances get their values
 * from the four-argument constructor and expose three of them read-only. WriteXml emits each value
 * as its own child element in a fixed order.
 */
namespace Dranefen.Update
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Dranefen.General;

    [Serializable]
    public sealed class PendingFileAction : IXmlSerializable
    {
        private string _action;
        private string _temporaryName;
        private string _realName;
        private string _targetPath;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create IXmlSerializable types.
        /// </summary>
        public PendingFileAction()
        {
        }

        public PendingFileAction(string action, string temporaryName, string realName, string targetPath)
        {
            this._action = action;
            this._temporaryName = temporaryName;
            this._realName = realName;
            this._targetPath = targetPath;
        }

        /// <summary>
        /// Returning null from GetSchema is the usual IXmlSerializable convention when no schema is
        /// supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
        }

        public string RealName
        {
            get { return this._realName; }
        }

        public string TargetPath
        {
            get { return this._targetPath; }
        }

        public string TemporaryName
        {
            get { return this._temporaryName; }
        }

        /// <summary>
        /// Writes four child elements named by decoded strings, in the order action, temporary
        /// name, real name, target path; the enclosing element is written by the caller.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Cryptography.DecodeString("QQBjAHQAaQBvAG4A"));
            writer.WriteValue(this._action);
            writer.WriteEndElement();
            writer.WriteStartElement(Cryptography.DecodeString(""));
            writer.WriteValue(this._temporaryName);
            writer.WriteEndElement();
            writer.WriteStartElement(Cryptography.DecodeString("UgBlAGEAbABOAGEAbQBlAA=="));
            writer.WriteValue(this._realName);
            writer.WriteEndElement();
            writer.WriteStartElement(Cryptography.DecodeString("VABhAHIAZwBlAHQAUABhAHQAaAA="));
            writer.WriteValue(this._targetPath);
            writer.WriteEndElement();
        }
    }
}
