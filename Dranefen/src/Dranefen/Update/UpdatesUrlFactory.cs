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
            string str = Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQAvAHsAMgB9AA==");
            return string.Format(str, productName, fileDownloadPath, filename);
        }

        public static string GetUpdateInfoUrl(string productName, SerializableVersion version)
        {
            string format = _encodedVersionMask;
            object[] args = new object[4];
            args[0] = version.Major;
            args[1] = version.Minor;
            args[2] = version.Build;
            args[3] = version.Revision;
            string str2 = string.Format(format, args);
            string str3 = Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA=");
            return string.Format(str3, productName, str2);
        }

        public static string GetLatestUpdatesInfoUrl(string productName)
        {
            string str = Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA=");
            return string.Format(str, productName, _encodedLatestVersionsFilename);
        }

        public static string GetAllUpdatesInfoUrl(string productName)
        {
            string str = Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA=");
            return string.Format(str, productName, _encodedUpdatesFoldername);
        }

        static UpdatesUrlFactory()
        {
            _encodedVersionMask = Cryptography.DecodeString("");
            string str = "dgBlAHIAcwBpAG8AbgBfAGwAYQB0AGUAcwB0AC4AeABtAGwA";
            _encodedLatestVersionsFilename = Cryptography.DecodeString(str);
            _encodedUpdatesFoldername = Cryptography.DecodeString("");
        }
    }
}
