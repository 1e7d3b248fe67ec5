/*
 * Collects name/value pairs in insertion order. It either posts them as a URL-encoded form body to
 * PageURL and returns the reply text, or formats them into a string with a pattern the caller
 * gives. Pairs build up across calls and are never cleared, so duplicate names are sent each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Dranefen.General.Web {
    /// <summary>
    /// Posts named values to a web page as a form and returns its reply
    /// </summary>
    public class WebDataPoster {
        private string pageURL;
        private List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

        public string PageURL {
            get { return pageURL; }
            set { pageURL = value; }
        }

        public void AddParameter(string name, string value) {
            parameters.Add(new KeyValuePair<string, string>(name, value));
        }

        public string Send() {
            List<string> fields = new List<string>();
            foreach (KeyValuePair<string, string> parameter in parameters)
                fields.Add(Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value));
            // For the pairs a=1 and b="x y", the body is a=1&b=x%20y, sent as UTF-8 bytes.
            byte[] data = Encoding.UTF8.GetBytes(string.Join("&", fields.ToArray()));

            WebRequest request = WebRequest.Create(pageURL);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Set before GetRequestStream, and equal to the exact number of bytes written next.
            request.ContentLength = data.Length;
            using (Stream requestStream = request.GetRequestStream())
                requestStream.Write(data, 0, data.Length);
            // StreamReader decodes the reply as UTF-8 unless a byte order mark shows another
            // encoding.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Gives each value that is not excluded as a line made by <paramref name="format"/> ({0} the name, {1} the value)
        /// </summary>
        public string GetPostData(string format, List<string> excludedKeys) {
            StringBuilder data = new StringBuilder();
            // The excludedKeys check is case-sensitive, and nothing is placed between entries, so
            // any separator must come from format.
            foreach (KeyValuePair<string, string> parameter in parameters)
                if (!excludedKeys.Contains(parameter.Key))
                    data.AppendFormat(format, parameter.Key, parameter.Value);
            return data.ToString();
        }
    }
}
