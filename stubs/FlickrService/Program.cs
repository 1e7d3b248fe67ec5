// Stand-in for the Flickr web service and its sign-in: it answers the calls of Dranefen.FlickrServices.FlickrConnector.
//
//   mono FlickrService.exe <port> <folder>
//
// Listens on http://127.0.0.1:<port>/services/ (the connector's service URL):
//   rest/     GET, parameter method:
//             flickr.auth.getToken (username)  signs the user in by name (a new name makes a new account) and returns
//                                              <auth><token/><user nsid username ispro/></auth>
//             flickr.auth.checkToken            the same for the user of auth_token
//             flickr.photos.download (photo_id) <photo id><originalurl/></photo>
//             flickr.photos.getWithGeoData      all the caller's photos whose file has GPS latitude and longitude tags, as
//                                              <photos><photo id title/></photos> (no date filters, no paging)
//             any other method                  err 112 (method not found)
//   upload/   POST multipart/form-data: auth_token, title, photo (file) -> <photoid/>; the description is not kept
//   replace/  POST multipart/form-data: auth_token, photo_id, photo (file) -> <photoid/>; only the owner's photo, by any
//             account (the program checks for a Pro account itself)
//   photos/   GET the stored files (the originalurl of a photo)
// An account is Pro when its user name contains "pro" (any case). Accounts and photos are kept in <folder>.
// The api_key and api_sig parameters are not checked.
using System;
using System.Net;

namespace FlickrService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: FlickrService.exe <port> <folder>");
                return 2;
            }
            string prefix = "http://127.0.0.1:" + int.Parse(args[0]) + "/services/";
            ServiceHandler handler = new ServiceHandler(args[1]);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Flickr stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    handler.Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try
                    {
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
