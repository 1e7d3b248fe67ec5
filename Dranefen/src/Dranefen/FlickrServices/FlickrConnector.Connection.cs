using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    public sealed partial class FlickrConnector
    {
        #region Fields

        private static CacheStore cacheStore;

        private string serviceUrl;
        private string apiKey;
        private string sharedSecret;
        private string apiToken;
        private bool cachingEnabled;
        private AuthUser caller;

        #endregion

        #region Constructor

        /// <summary>
        /// Crea un conector con el servicio de Flickr.
        /// </summary>
        /// <param name="serviceUrl">Direcci&#243;n base del servicio; las peticiones van a rest/, upload/ y replace/ bajo ella</param>
        /// <param name="apiKey">Clave de la API</param>
        /// <param name="sharedSecret">Secreto con el que se firman las peticiones (vac&#237;o: sin firma)</param>
        /// <param name="token">Token del usuario (null si a&#250;n no se ha identificado)</param>
        /// <param name="cacheFolder">Carpeta de la cach&#233; (null: sin cach&#233;)</param>
        public FlickrConnector(string serviceUrl, string apiKey, string sharedSecret, string token, string cacheFolder)
        {
            if (!serviceUrl.EndsWith("/"))
            {
                serviceUrl = serviceUrl + "/";
            }
            this.serviceUrl = serviceUrl;
            this.apiKey = apiKey;
            this.sharedSecret = sharedSecret;
            this.apiToken = token;
            if ((cacheFolder != null) && (cacheFolder != string.Empty))
            {
                if (cacheStore == null)
                {
                    cacheStore = new CacheStore(cacheFolder);
                }
                this.cachingEnabled = true;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Si es true, las peticiones no leen la cach&#233; y lo que devuelven sustituye a lo guardado.
        /// </summary>
        public bool BypassCache { get; set; }

        private AuthUser Caller
        {
            get
            {
                if (this.caller == null)
                {
                    this.caller = this.Auth_CheckToken().User;
                }
                return this.caller;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Identifica a un usuario por su nombre.
        /// </summary>
        /// <param name="username">Nombre del usuario</param>
        /// <returns>Token, nombre, ID y tipo de cuenta del usuario</returns>
        public Auth Auth_GetToken(string username)
        {
            if ((username == null) || (username == string.Empty))
            {
                throw new ArgumentException("username must be specified.", "username");
            }
            Hashtable args = new Hashtable();
            args.Add("method", "flickr.auth.getToken");
            args.Add("username", username);
            AuthResponse response = (AuthResponse) this.FetchObject(args, typeof(AuthResponse));
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Auth;
        }

        /// <summary>
        /// Comprueba el token del conector y devuelve el usuario al que pertenece, con su tipo de cuenta (Pro o no).
        /// </summary>
        public Auth Auth_CheckToken()
        {
            Hashtable args = new Hashtable();
            args.Add("method", "flickr.auth.checkToken");
            AuthResponse response = (AuthResponse) this.FetchObject(args, typeof(AuthResponse));
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Auth;
        }

        /// <summary>
        /// Sube una fotograf&#237;a a la cuenta del usuario del token.
        /// </summary>
        /// <param name="fileName">Fichero de la fotograf&#237;a</param>
        /// <param name="title">T&#237;tulo (puede ser null)</param>
        /// <param name="description">Descripci&#243;n (puede ser null)</param>
        /// <returns>ID de la fotograf&#237;a en Flickr</returns>
        public string Photos_Upload(string fileName, string title, string description)
        {
            Hashtable args = new Hashtable();
            if ((title != null) && (title != string.Empty))
            {
                args.Add("title", title);
            }
            if ((description != null) && (description != string.Empty))
            {
                args.Add("description", description);
            }
            return this.PostPhoto(this.serviceUrl + "upload/", args, fileName);
        }

        /// <summary>
        /// Sustituye el fichero de una fotograf&#237;a del usuario del token (s&#243;lo cuentas Pro).
        /// </summary>
        /// <param name="fileName">Fichero de la nueva fotograf&#237;a</param>
        /// <param name="photo_id">ID de la fotograf&#237;a que se sustituye</param>
        /// <returns>ID de la fotograf&#237;a en Flickr</returns>
        public string Photos_Replace(string fileName, string photo_id)
        {
            if ((photo_id == null) || (photo_id == string.Empty))
            {
                throw new ArgumentException("photo_id must be specified.", "photo_id");
            }
            Hashtable args = new Hashtable();
            args.Add("photo_id", photo_id);
            return this.PostPhoto(this.serviceUrl + "replace/", args, fileName);
        }

        /// <summary>
        /// Descarga el fichero original de una fotograf&#237;a.
        /// </summary>
        /// <param name="photo_id">ID de la fotograf&#237;a</param>
        /// <param name="targetFile">Fichero en el que se guarda</param>
        /// <returns>Detalles de la fotograf&#237;a</returns>
        public FullPhotoDetails Photos_Download(string photo_id, string targetFile)
        {
            if ((photo_id == null) || (photo_id == string.Empty))
            {
                throw new ArgumentException("photo_id must be specified.", "photo_id");
            }
            Hashtable args = new Hashtable();
            args.Add("method", "flickr.photos.download");
            args.Add("photo_id", photo_id);
            PhotosFullDetailsResponse response = (PhotosFullDetailsResponse) this.FetchObject(args, typeof(PhotosFullDetailsResponse));
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(response.PhotoDetails.OriginalUrl, targetFile);
            }
            return response.PhotoDetails;
        }

        public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, SortingOrder sort, PrivacyFilters privacy_filter, string extras, long per_page, long page)
        {
            PageOfSimplePhotosResponse response;
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add("method", "flickr.photos.getWithGeoData");
            if (min_upload_date != DateTime.MinValue)
            {
                methodParameters.Add("min_upload_date", Formatting.Helpers.ToUnixTime(min_upload_date));
            }
            if (max_upload_date != DateTime.MinValue)
            {
                methodParameters.Add("max_upload_date", Formatting.Helpers.ToUnixTime(max_upload_date));
            }
            if (min_taken_date != DateTime.MinValue)
            {
                methodParameters.Add("min_taken_date", Formatting.Helpers.ToUtcTimestampString(min_taken_date));
            }
            if (max_taken_date != DateTime.MinValue)
            {
                methodParameters.Add("max_taken_date", Formatting.Helpers.ToUtcTimestampString(max_taken_date));
            }
            if ((extras != null) && (extras != string.Empty))
            {
                methodParameters.Add("extras", extras);
            }
            if (per_page > 0L)
            {
                methodParameters.Add("per_page", per_page.ToString());
            }
            if (page > 0L)
            {
                methodParameters.Add("page", page.ToString());
            }
            response = (PageOfSimplePhotosResponse) this.FetchEntity(methodParameters, typeof(PageOfSimplePhotosResponse), EntityTypes.PhotosWithGeoData, Caller.ID);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Photos;
        }

        /// <summary>
        /// Guarda el &#237;ndice de la cach&#233; en su carpeta.
        /// </summary>
        public static void SaveCacheState()
        {
            if (cacheStore != null)
            {
                cacheStore.Save();
            }
        }

        #endregion

        #region Transport

        private object FetchObject(Hashtable args, Type responseType)
        {
            string data = this.DownloadString(this.serviceUrl + "rest/?" + this.BuildQueryString(args, this.apiToken));
            return this.DeserializeXml(data, responseType);
        }

        private object FetchResponse(Hashtable args)
        {
            return this.FetchObject(args, typeof(ResponseBase));
        }

        private object FetchEntity(Hashtable args, Type responseType, EntityTypes entityType, string entityId)
        {
            CachingModes mode = this.cachingEnabled ? CachingModes.Custom : CachingModes.None;
            string data = this.RequestWithApiKey(args, mode, entityType, entityId);
            return this.DeserializeXml(data, responseType);
        }

        /// <summary>
        /// Env&#237;a la petici&#243;n (con la clave de la API, el token y la firma) y devuelve el XML de la respuesta.
        /// Con <see cref="CachingModes.Custom"/> lee la respuesta guardada para la entidad si su petici&#243;n es la misma,
        /// y guarda las respuestas correctas.
        /// </summary>
        private string RequestWithApiKey(Hashtable args, CachingModes mode, EntityTypes entityType, string entityId)
        {
            string query = this.BuildQueryString(args, this.apiToken);
            string key = null;
            if ((mode != CachingModes.None) && this.cachingEnabled)
            {
                key = cacheStore.BuildEntityKey(entityType, entityId);
                CacheItem cached = cacheStore.GetItem(key);
                if (!this.BypassCache && (cached != null) && (cached.Url == query))
                {
                    return cached.Data;
                }
            }
            string data = this.DownloadString(this.serviceUrl + "rest/?" + query);
            if ((key != null) && (((ResponseBase) this.DeserializeXml(data, typeof(ResponseBase))).Status == ResponseStatus.OK))
            {
                cacheStore.StoreItem(this.CreateCacheItem(query, data, mode), true, key);
            }
            return data;
        }

        private object DeserializeXml(string xml, Type responseType)
        {
            XmlSerializer serializer = new XmlSerializer(responseType);
            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        private string BuildQueryString(Hashtable args, string token)
        {
            StringBuilder query = new StringBuilder();
            foreach (DictionaryEntry entry in this.SignParameters(args, token))
            {
                if (query.Length > 0)
                {
                    query.Append("&");
                }
                query.Append(Formatting.Helpers.EncodeUrlComponent((string) entry.Key));
                query.Append("=");
                query.Append(Formatting.Helpers.EncodeUrlComponent((string) entry.Value));
            }
            return query.ToString();
        }

        /// <summary>
        /// Devuelve los par&#225;metros ordenados por nombre, con la clave de la API, el token y la firma
        /// (MD5 del secreto seguido de cada nombre y valor).
        /// </summary>
        private SortedList SignParameters(Hashtable args, string token)
        {
            SortedList parameters = new SortedList(StringComparer.Ordinal);
            foreach (DictionaryEntry entry in args)
            {
                parameters.Add((string) entry.Key, Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
            }
            if ((this.apiKey != null) && (this.apiKey != string.Empty))
            {
                parameters["api_key"] = this.apiKey;
            }
            if ((token != null) && (token != string.Empty))
            {
                parameters["auth_token"] = token;
            }
            if ((this.sharedSecret != null) && (this.sharedSecret != string.Empty))
            {
                StringBuilder signature = new StringBuilder(this.sharedSecret);
                foreach (DictionaryEntry entry in parameters)
                {
                    signature.Append(entry.Key).Append(entry.Value);
                }
                parameters["api_sig"] = Formatting.Helpers.ComputeMd5Hex(signature.ToString());
            }
            return parameters;
        }

        private string DownloadString(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// Env&#237;a un fichero con sus par&#225;metros firmados (multipart/form-data, campo photo) y devuelve el ID
        /// de la fotograf&#237;a de la respuesta (&lt;photoid&gt;).
        /// </summary>
        private string PostPhoto(string url, Hashtable args, string fileName)
        {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.KeepAlive = false;

            StringBuilder header = new StringBuilder();
            foreach (DictionaryEntry entry in this.SignParameters(args, this.apiToken))
            {
                header.Append("--").Append(boundary).Append("\r\n");
                header.Append("Content-Disposition: form-data; name=\"").Append(entry.Key).Append("\"\r\n\r\n");
                header.Append(entry.Value).Append("\r\n");
            }
            header.Append("--").Append(boundary).Append("\r\n");
            header.Append("Content-Disposition: form-data; name=\"photo\"; filename=\"").Append(Path.GetFileName(fileName)).Append("\"\r\n");
            header.Append("Content-Type: application/octet-stream\r\n\r\n");
            byte[] headerBytes = Encoding.UTF8.GetBytes(header.ToString());
            byte[] photoBytes = File.ReadAllBytes(fileName);
            byte[] footerBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(headerBytes, 0, headerBytes.Length);
                stream.Write(photoBytes, 0, photoBytes.Length);
                stream.Write(footerBytes, 0, footerBytes.Length);
            }

            string data;
            using (WebResponse webResponse = request.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                data = reader.ReadToEnd();
            }
            ResponseBase response = (ResponseBase) this.DeserializeXml(data, typeof(ResponseBase));
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.AllElements[0].InnerText;
        }

        private CacheItem CreateCacheItem(string query, string data, CachingModes mode)
        {
            return new CacheItem(query, data);
        }

        #endregion
    }
}
