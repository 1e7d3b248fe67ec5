/*
 * Loads ProductVersion descriptions from a file, an update server or any stream. The file and
 * server overloads open a stream and hand it to the stream overload, which runs XmlSerializer.
 * GetLatestVersionDetails first looks up a version number and then requests the details for that
 * version.
 */
namespace Dranefen.Update
{
    using System.IO;
    using System.Net;
    using System.Xml.Serialization;

    public static partial class UpdateInfoManager
    {
        public static ProductVersion GetProductVersionDetails(string filename)
        {
            // The file is opened read-only with FileShare.Read so other readers can keep it open,
            // and the stream is disposed after deserialization.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return GetProductVersionDetails(stream);
            }
        }

        public static ProductVersion GetProductVersionDetails(UpdateServerDetails serverDetails, string productName, SerializableVersion version)
        {
            string relativePath = UpdatesUrlFactory.GetUpdateInfoUrl(productName, version);
            // UpdatesUrlFactory supplies the relative path and the server details turn it into a
            // full request; the response and its stream are both disposed when done.
            using (HttpWebResponse response = (HttpWebResponse) serverDetails.GetRequest(relativePath).GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                return GetProductVersionDetails(stream);
            }
        }

        public static ProductVersion GetProductVersionDetails(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ProductVersion));
            return (serializer.Deserialize(stream) as ProductVersion);
        }

        public static ProductVersion GetLatestVersionDetails(UpdateServerDetails serverDetails, string productName, ReleaseStage minimumStage)
        {
            SerializableVersion latestVersionNumber = GetLatestVersionNumber(serverDetails, productName, minimumStage);
            // A null version number means there is nothing to fetch, so null is returned without a
            // second request.
            if (latestVersionNumber != null)
            {
                return GetProductVersionDetails(serverDetails, productName, latestVersionNumber);
            }
            return null;
        }
    }
}
