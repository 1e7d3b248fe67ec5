/*
 * Checks two Flickr pieces without the real service: the user list's events and lookups, and the
 * query that FlickrConnector sends for a geo-tagged photo listing. The second test stands up an
 * HttpListener on a free loopback port. A background thread answers the connector's two requests
 * with fixed XML and records the min_upload_date parameter of the last one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dranefen.Flickr;
using Dranefen.FlickrServices;
using Xunit;

namespace Dranefen.Tests
{
    public class FlickrTests
    {
        [Fact]
        public void AccountsListRaisesItsEventsAndNamesUnknownTokensNotConnected()
        {
            FlickrUsersList users = new FlickrUsersList();
            List<string> seen = new List<string>();
            // Events are recorded as text in the order they fire, so one comparison checks both
            // order and contents.
            users.UserAdded += (s, e) => seen.Add("added " + e.UserDetails.UserName + " at " + e.UserIndex);
            users.UserRemoved += (s, e) => seen.Add("removed " + e.UserDetails.ID);
            users.ListCleared += (s, e) => seen.Add("cleared");

            users.Add("t1", "ann", "u1");
            users.Add("t2", "bob", "u2");
            Assert.Equal("bob", users.GetUserName("t2"));
            // A token not in the list gives the NotConnected text rather than an exception.
            Assert.Equal(Strings.NotConnected, users.GetUserName("unknown"));
            Assert.True(users.Remove("u1"));
            // A second removal of the same ID finds nothing and returns false, and raises no
            // event.
            Assert.False(users.Remove("u1"));
            users.Clear();

            Assert.Equal(new[] { "added ann at 0", "added bob at 1", "removed u1", "cleared" }, seen);
            Assert.Empty(users);
        }

        [Fact]
        public void GeoListingSendsItsUploadDatesAsWholeUnixSeconds()
        {
            // Port 0 lets the system choose a free port; the listener is stopped again so
            // HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/services/";
            free.Stop();
            using (HttpListener service = new HttpListener())
            {
                service.Prefixes.Add(address);
                service.Start();
                string sent = null;
                Thread answer = new Thread(() =>
                {
                    // The connector first asks whose token it holds, then lists the photos
                    for (int request = 0; request < 2; request++)
                    {
                        HttpListenerContext context = service.GetContext();
                        // Overwritten on each request, so after both requests it holds the value
                        // from the photo listing.
                        sent = context.Request.QueryString["min_upload_date"];
                        byte[] body = Encoding.UTF8.GetBytes(request == 0
                            ? "<rsp stat=\"ok\"><auth><token>t</token><user nsid=\"u1\" username=\"ann\" ispro=\"0\" /></auth></rsp>"
                            : "<rsp stat=\"ok\"><photos /></rsp>");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                answer.Start();
                // The time lies half a second past a whole second; the expected 1234567890 shows
                // that the fraction is dropped, not rounded up.
                DateTime uploaded = new DateTime(2009, 2, 13, 23, 31, 30, 500, DateTimeKind.Utc);
                new FlickrConnector(address, "", "", "t", null).Photos_GetWithGeoData(uploaded, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
                // Waits at most 10 s, so a connector that sends too few requests fails the test
                // instead of hanging on GetContext.
                Assert.True(answer.Join(10000));
                Assert.Equal("1234567890", sent);
            }
        }
    }
}
