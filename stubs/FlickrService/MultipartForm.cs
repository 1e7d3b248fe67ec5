// Stand-in for the Flickr web service and its sign-in: reads the multipart/form-data body of an upload or replace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FlickrService
{
    internal class MultipartForm
    {
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string FileName;
        public byte[] FileData;

        public static MultipartForm Parse(string contentType, Stream body)
        {
            MultipartForm form = new MultipartForm();
            int at = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0)
            {
                return form;
            }
            string boundary = contentType.Substring(at + "boundary=".Length).Trim('"');
            byte[] data;
            using (MemoryStream buffer = new MemoryStream())
            {
                body.CopyTo(buffer);
                data = buffer.ToArray();
            }

            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            int start = IndexOf(data, delimiter, 0);
            while (start >= 0)
            {
                int partStart = start + delimiter.Length;
                // "--" after the delimiter ends the body
                if (partStart + 1 < data.Length && data[partStart] == '-' && data[partStart + 1] == '-')
                {
                    break;
                }
                int headersEnd = IndexOf(data, headerEnd, partStart);
                int next = IndexOf(data, delimiter, partStart);
                if (headersEnd < 0 || next < 0)
                {
                    break;
                }
                string headers = Encoding.UTF8.GetString(data, partStart, headersEnd - partStart);
                int contentStart = headersEnd + headerEnd.Length;
                int contentLength = next - 2 - contentStart; // the CRLF before the next delimiter
                byte[] content = new byte[Math.Max(contentLength, 0)];
                Array.Copy(data, contentStart, content, 0, content.Length);

                string name = HeaderValue(headers, "name");
                string fileName = HeaderValue(headers, "filename");
                if (fileName != null)
                {
                    form.FileName = fileName;
                    form.FileData = content;
                }
                else if (name != null)
                {
                    form.Fields[name] = Encoding.UTF8.GetString(content);
                }
                start = next;
            }
            return form;
        }

        private static string HeaderValue(string headers, string key)
        {
            string marker = " " + key + "=\"";
            int at = headers.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
            {
                marker = ";" + key + "=\"";
                at = headers.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            }
            if (at < 0)
            {
                return null;
            }
            int valueStart = at + marker.Length;
            int valueEnd = headers.IndexOf('"', valueStart);
            return valueEnd < 0 ? null : headers.Substring(valueStart, valueEnd - valueStart);
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
