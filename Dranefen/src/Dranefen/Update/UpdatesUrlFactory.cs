/*
 * Builds server-relative paths for update files and update information by formatting decoded
 * templates with product names, folders and version numbers. The version mask and two fixed names
 * are decoded once in the static constructor and kept in read-only fields.
 */
namespace Dranefen.Update
{
    using Dranefen.General;

    public static class UpdatesUrlFactory
    {
        private static readonly string _encodedLatestVersionsFilename;
        private static readonly string _encodedUpdatesFoldername;
        private static readonly string _encodedVersionMask;

        public static string GetFileDownloadUrl(string productName, string fileDownloadPath, string filename)
        {
            // Uses the same encoded template as the direct-URL branch of
            // UpdateServerDetails.GetRequest.
            return string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQAvAHsAMgB9AA=="), productName, fileDownloadPath, filename);
        }

        public static string GetUpdateInfoUrl(string productName, SerializableVersion version)
        {
            string versionFilename = string.Format(_encodedVersionMask, version.Major, version.Minor, version.Build, version.Revision);
            return string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA="), productName, versionFilename);
        }

        public static string GetLatestUpdatesInfoUrl(string productName)
        {
            return string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA="), productName, _encodedLatestVersionsFilename);
        }

        public static string GetAllUpdatesInfoUrl(string productName)
        {
            return string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA="), productName, _encodedUpdatesFoldername);
        }

        static UpdatesUrlFactory()
        {
            _encodedVersionMask = Cryptography.DecodeString("");
            _encodedLatestVersionsFilename = Cryptography.DecodeString("dgBlAHIAcwBpAG8AbgBfAGwAYQB0AGUAcwB0AC4AeABtAGwA");
            _encodedUpdatesFoldername = Cryptography.DecodeString("");
        }
    }
}
