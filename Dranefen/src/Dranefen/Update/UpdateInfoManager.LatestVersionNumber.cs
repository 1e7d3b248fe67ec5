/*
 * Downloads the product's version list from the update server as XML. It returns the highest
 * version whose stage is at least the given minimum, or null when none qualifies.
 */
namespace Dranefen.Update
{
    using System.IO;
    using System.Net;
    using System.Xml.Serialization;

    public static partial class UpdateInfoManager
    {
        public static SerializableVersion GetLatestVersionNumber(UpdateServerDetails serverDetails, string productName, ReleaseStage minimumStage)
        {
            string relativePath = UpdatesUrlFactory.GetLatestUpdatesInfoUrl(productName);
            ProductVersion[] versions;
            using (HttpWebResponse response = (HttpWebResponse) serverDetails.GetRequest(relativePath).GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ProductVersion[]));
                versions = serializer.Deserialize(stream) as ProductVersion[];
            }
            SerializableVersion latest = null;
            foreach (ProductVersion version in versions)
            {
                // Because stages are compared by order, a Final release meets a Beta minimum.
                // Example: with minimum ReleaseCandidate, versions 2.0 Beta and 1.5 Final yield
                // 1.5.
                if ((version.Stage >= minimumStage) && ((latest == null) || (version.Version.CompareTo(latest) > 0)))
                {
                    latest = version.Version;
                }
            }
            return latest;
        }
    }
}
