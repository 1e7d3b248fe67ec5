/*
 * Holds the address, credentials and folder of an update server and turns a relative file path
 * into a configured HttpWebRequest. Without a request page, the path goes into the URL and the
 * credentials go through NetworkCredential. With a request page, the request targets that page,
 * and the credentials, path and folder travel in a body that is written at once. Both modes then
 * share the user agent, keep-alive and timeout settings.
 */
namespace Dranefen.Update
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using Dranefen.General;

    public sealed class UpdateServerDetails
    {
        private static readonly string _userAgent;
        private string _filesFolder;
        private string _requestPage;
        private string _updateUrl;
        private SecureString _userName;
        private SecureString _userPassword;

        public UpdateServerDetails(string updateUrl, SecureString username, SecureString password, string updatesFolder)
        {
            this._updateUrl = updateUrl;
            this._userName = username;
            this._userPassword = password;
            this._filesFolder = updatesFolder;
        }

        /// <summary>
        /// Supplying a request page switches GetRequest to the mode that sends a request body.
        /// </summary>
        public UpdateServerDetails(string updateUrl, SecureString username, SecureString password, string updatesFolder, string requestPage) : this(updateUrl, username, password, updatesFolder)
        {
            this._requestPage = requestPage;
        }

        public HttpWebRequest GetRequest(string relativePath)
        {
            HttpWebRequest request = null;
            if (string.IsNullOrEmpty(this._requestPage))
            {
                // Backslashes become forward slashes so Windows-style relative paths form URL
                // segments; for example, a\b.xml becomes a/b.xml.
                relativePath = relativePath.Replace('\\', '/');
                string requestUriString = string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQAvAHsAMgB9AA=="), this._updateUrl, this._filesFolder, relativePath);
                request = (HttpWebRequest) WebRequest.Create(requestUriString);
                // The secure strings are converted to plain strings on every call to build the
                // credential.
                request.Credentials = new NetworkCredential(Cryptography.SecureStringToString(this._userName), Cryptography.SecureStringToString(this._userPassword));
            }
            else
            {
                // In this mode the path travels in the body and is normalized the other way, to
                // backslashes.
                relativePath = relativePath.Replace('/', '\\');
                string requestUriString = string.Format(Cryptography.DecodeString("ewAwAH0ALwB7ADEAfQA="), this._updateUrl, this._requestPage);
                request = (HttpWebRequest) WebRequest.Create(requestUriString);
                request.Method = Cryptography.DecodeString("UABPAFMAVAA=");
                string postData = string.Format(Cryptography.DecodeString("dQBzAGUAwpGvXGWDaVCkUP5RrcQbBL8TMlHbXSPGnlKaYChFfzOySHHLCCI0NXPBfSTzBNUYLDQcVKTBzGCbIKJXDKLFQIZIeEYiOE7XhgGjWF6SHxA7XRGHLIVrNDSJYPKgLDFYviWzYBPHINXgAB4BdcYrYK5O"), Cryptography.SecureStringToString(this._userName), Cryptography.SecureStringToString(this._userPassword), relativePath, this._filesFolder);
                byte[] bytes = Encoding.UTF8.GetBytes(postData);
                request.ContentType = Cryptography.DecodeString("YQBwAHAAbABpAGMAYQB0AGkAbwBuAC8AeAAtAHcAdwB3AC0AZgBvAHIAbQAtAHUAcgBsAGUAbgBjAG8AZABlAGQA");
                // ContentLength has to be set before GetRequestStream, because HttpWebRequest
                // rejects that change once the body stream is open.
                request.ContentLength = bytes.Length;
                // Writing and closing the body here means the server is contacted while the
                // request is being built, not only at GetResponse.
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
            }
            if (request != null)
            {
                request.UserAgent = _userAgent;
                // Turning KeepAlive off closes the connection after each response; the timeout is
                // 30,000 milliseconds, or thirty seconds.
                request.KeepAlive = false;
                request.Timeout = 30000;
            }
            return request;
        }

        public string UpdateUrl
        {
            get { return this._updateUrl; }
        }

        public SecureString UserName
        {
            get { return this._userName; }
        }

        public SecureString Password
        {
            get { return this._userPassword; }
        }

        /// <summary>
        /// The user agent is decoded once per process and shared by all instances.
        /// </summary>
        static UpdateServerDetails()
        {
            _userAgent = Cryptography.DecodeString("TQBvAHoAaQBsAGwAYQAvADQALgAwACAAVgBpAHMAaQBvAG4AcwAgAFUAcABkAGEAdABlAFAAcgBvAGMAZQBzAHMAbwByACAAQQBQAEkAIAAoAGMAbwBtAHAAYQB0AGkAYgBsAGUAOwAgAE0AUwBJAEUAIAA2AC4AMAA7ACAAVwBpAG4AZABvAHcAcwAgAE4AVAAgADUALgAxACkA");
        }
    }
}
