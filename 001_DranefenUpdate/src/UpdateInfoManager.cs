namespace Dranefen.Update
{
    using System.IO;
    using System.Net;
    using System.Xml.Serialization;

    public static partial class UpdateInfoManager
    {
        public static ProductVersion GetProductVersionDetails(string filename)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            ProductVersion productVersionDetails = GetProductVersionDetails(stream);
            stream.Close();
            return productVersionDetails;
        }

        public static ProductVersion GetProductVersionDetails(UpdateServerDetails serverDetails, string productName, SerializableVersion version)
        {
            string relativePath = UpdatesUrlFactory.GetUpdateInfoUrl(productName, version);
            HttpWebResponse response = (HttpWebResponse) serverDetails.GetRequest(relativePath).GetResponse();
            Stream stream = response.GetResponseStream();
            ProductVersion productVersionDetails = GetProductVersionDetails(stream);
            stream.Close();
            response.Close();
            return productVersionDetails;
        }

        public static ProductVersion GetProductVersionDetails(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ProductVersion));
            return (serializer.Deserialize(stream) as ProductVersion);
        }

        public static ProductVersion GetLatestVersionDetails(UpdateServerDetails serverDetails, string productName, ReleaseStage minimumStage)
        {
            SerializableVersion latestVersionNumber = GetLatestVersionNumber(serverDetails, productName, minimumStage);
            if (latestVersionNumber != null)
            {
                return GetProductVersionDetails(serverDetails, productName, latestVersionNumber);
            }
            return null;
        }
    }
}
