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
            HttpWebResponse response = (HttpWebResponse) serverDetails.GetRequest(relativePath).GetResponse();
            Stream stream = response.GetResponseStream();
            XmlSerializer serializer = new XmlSerializer(typeof(ProductVersion[]));
            ProductVersion[] versions = serializer.Deserialize(stream) as ProductVersion[];
            stream.Close();
            response.Close();
            SerializableVersion latest = null;
            foreach (ProductVersion version in versions)
            {
                if ((version.Stage >= minimumStage) && ((latest == null) || (version.Version.CompareTo(latest) > 0)))
                {
                    latest = version.Version;
                }
            }
            return latest;
        }
    }
}
