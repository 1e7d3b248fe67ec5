/*
 * Serializable holder of a version's description, written as Description element.
 */
namespace Dranefen.Update
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public sealed class VersionContent
    {
        [XmlElement("Description")]
        public string Description = string.Empty;
    }
}
