// Stand-in for the Flickr web service and its sign-in: answers one request with Flickr-style <rsp> XML (see Program.cs).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace FlickrService
{
    /// <summary>
    /// Answers in Flickr's &lt;rsp&gt; format but checks no api_key and no api_sig signature, both
    /// of which the real Flickr API requires on its calls, so any request that names a known method
    /// is served.
    /// </summary>
    internal class ServiceHandler
    {
        private UserStore users;
        private PhotoStore photos;

        public ServiceHandler(string folder)
        {
            Directory.CreateDirectory(folder);
            this.users = new UserStore(folder);
            this.photos = new PhotoStore(folder);
        }

        public void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            int at = path.IndexOf("/services/", StringComparison.Ordinal);
            string target = at < 0 ? "" : path.Substring(at + "/services/".Length).TrimEnd('/');
            if (target == "rest")
            {
                this.Rest(context, context.Request.QueryString);
            }
            else if ((target == "upload" || target == "replace") && context.Request.HttpMethod == "POST")
            {
                MultipartForm form = MultipartForm.Parse(context.Request.ContentType, context.Request.InputStream);
                if (target == "upload")
                {
                    this.Upload(context, form);
                }
                else
                {
                    this.Replace(context, form);
                }
            }
            else if (target.StartsWith("photos/", StringComparison.Ordinal) && File.Exists(this.photos.FilePath(target.Substring("photos/".Length))))
            {
                byte[] data = File.ReadAllBytes(this.photos.FilePath(target.Substring("photos/".Length)));
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
            else
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        private void Rest(HttpListenerContext context, NameValueCollection query)
        {
            string method = query["method"];
            if (method == "flickr.auth.getToken")
            {
                // Takes a bare user name and creates the account on its first use, whereas
                // Flickr's flickr.auth.getToken exchanges a frob obtained from the web sign-in for
                // a token.
                Ok(context, AuthXml(this.users.SignIn(query["username"])));
            }
            else if (method == "flickr.auth.checkToken")
            {
                UserRecord user = this.users.FindByToken(query["auth_token"]);
                if (user == null)
                {
                    Fail(context, 98, "Invalid auth token");
                    return;
                }
                Ok(context, AuthXml(user));
            }
            else if (method == "flickr.photos.download")
            {
                PhotoRecord photo = this.photos.Find(query["photo_id"]);
                if (photo == null)
                {
                    Fail(context, 1, "Photo not found");
                    return;
                }
                string url = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/services/photos/" + photo.FileName;
                Ok(context, "<photo id=\"" + photo.ID + "\"><originalurl>" + Escape(url) + "</originalurl></photo>");
            }
            else if (method == "flickr.photos.getWithGeoData")
            {
                UserRecord user = this.users.FindByToken(query["auth_token"]);
                if (user == null)
                {
                    Fail(context, 98, "Invalid auth token");
                    return;
                }
                this.WithGeoData(context, user);
            }
            else
            {
                Fail(context, 112, "Method \"" + method + "\" not found");
            }
        }

        // The owner's photos with a location (the project asks for no dates and takes one page of 100).
        private void WithGeoData(HttpListenerContext context, UserRecord user)
        {
            // Puts every matching photo into one list, each with only an id and a title; Flickr's
            // answer is paged, carries page, pages, perpage and total on <photos>, and gives each
            // photo its owner, secret and server as well.
            StringBuilder xml = new StringBuilder("<photos>");
            foreach (PhotoRecord photo in this.photos.All)
            {
                if (photo.Owner == user.NSID && photo.HasGeo)
                {
                    xml.Append("<photo id=\"" + photo.ID + "\" title=\"" + Escape(photo.Title) + "\" />");
                }
            }
            xml.Append("</photos>");
            Ok(context, xml.ToString());
        }

        private void Upload(HttpListenerContext context, MultipartForm form)
        {
            UserRecord user = this.users.FindByToken(Field(form, "auth_token"));
            if (user == null)
            {
                Fail(context, 98, "Invalid auth token");
                return;
            }
            if (form.FileData == null)
            {
                Fail(context, 2, "No photo specified");
                return;
            }
            PhotoRecord photo = this.photos.Add(user.NSID, Field(form, "title"), form.FileName, form.FileData);
            if (photo == null)
            {
                Fail(context, 4, "Filetype was not recognised");
                return;
            }
            Ok(context, "<photoid>" + photo.ID + "</photoid>");
        }

        private void Replace(HttpListenerContext context, MultipartForm form)
        {
            UserRecord user = this.users.FindByToken(Field(form, "auth_token"));
            if (user == null)
            {
                Fail(context, 98, "Invalid auth token");
                return;
            }
            PhotoRecord photo = this.photos.Find(Field(form, "photo_id"));
            if (photo == null || photo.Owner != user.NSID)
            {
                Fail(context, 1, "Photo not found");
                return;
            }
            if (form.FileData == null)
            {
                Fail(context, 2, "No photo specified");
                return;
            }
            if (!this.photos.Replace(photo, form.FileName, form.FileData))
            {
                Fail(context, 4, "Filetype was not recognised");
                return;
            }
            Ok(context, "<photoid>" + photo.ID + "</photoid>");
        }

        private static string AuthXml(UserRecord user)
        {
            return "<auth><token>" + Escape(user.Token) + "</token><user nsid=\"" + Escape(user.NSID) + "\" username=\""
                + Escape(user.UserName) + "\" ispro=\"" + (user.IsPro ? "1" : "0") + "\" /></auth>";
        }

        private static void Ok(HttpListenerContext context, string content)
        {
            Send(context, "<rsp stat=\"ok\">" + content + "</rsp>");
        }

        private static void Fail(HttpListenerContext context, int code, string message)
        {
            Send(context, "<rsp stat=\"fail\"><err code=\"" + code + "\" msg=\"" + Escape(message) + "\" /></rsp>");
        }

        private static void Send(HttpListenerContext context, string rsp)
        {
            byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n" + rsp + "\n");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private static string Escape(string text)
        {
            return SecurityElement.Escape(text ?? "");
        }

        private static string Field(MultipartForm form, string name)
        {
            string value;
            return form.Fields.TryGetValue(name, out value) ? value : null;
        }
    }
}
