/*
 * Downloads a URL's whole response into a seekable in-memory stream and blocks the caller until
 * the download ends. DownloadedStream stays null until BeginDownloadAndWait has run.
 */
using System;
using System.IO;
using System.Net;

namespace Dranefen.General.Networking {
    /// <summary>
    /// Downloads a web resource into memory
    /// </summary>
    public class StreamDownloader {
        private string url;
        private Stream downloadedStream;

        public StreamDownloader(string url) {
            this.url = url;
        }

        public Stream DownloadedStream {
            get { return downloadedStream; }
        }

        public void BeginDownloadAndWait() {
            WebRequest request = WebRequest.Create(url);
            IAsyncResult result = request.BeginGetResponse(null, null);
            // Blocks the calling thread until the response arrives, so the asynchronous begin call
            // adds no concurrency here.
            result.AsyncWaitHandle.WaitOne();
            using (WebResponse response = request.EndGetResponse(result))
            using (Stream source = response.GetResponseStream()) {
                MemoryStream memory = new MemoryStream();
                source.CopyTo(memory);
                // Rewinds to the start so readers get the first byte. The memory stream stays open
                // after the response and source are disposed.
                memory.Position = 0;
                downloadedStream = memory;
            }
        }
    }
}
