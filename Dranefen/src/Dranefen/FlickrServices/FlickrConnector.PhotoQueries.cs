/*
 * Wraps photo queries to the Flickr API as methods of FlickrConnector. Each method fills a
 * Hashtable of request parameters, leaving out any optional value still at its "not set" default,
 * and hands it to FetchEntity together with a response type, an entity type and an owning id (the
 * photo id or Caller.ID). The response status is then checked, a non-OK status becomes a
 * FlickrException, and the inner payload is returned. Photos_GetInfo also compares the photo's
 * last update time with the recorded time of the earlier call and, when the photo is newer,
 * removes cached entries that depend on it.
 */
namespace Dranefen.FlickrServices
{
    using System;
    using System.Collections;

    public sealed partial class FlickrConnector
    {
        /// <summary>
        /// Returns the full details of one photo. The secret is optional and is sent only when
        /// non-empty. After fetching, the method may invalidate cache entries for this photo and
        /// for the caller's photo lists, so it has side effects on cacheStore beyond returning a
        /// value.
        /// </summary>
        public FullPhotoDetails Photos_GetInfo(string photo_id, string secret)
        {
            // A null or empty photo_id is rejected before any request is built, so no call is made
            // for it.
            if ((photo_id == null) || (photo_id == string.Empty))
            {
                throw new ArgumentException(StringCodec.DecodeBase64Unicode("13"), StringCodec.DecodeBase64Unicode("13"));
            }
            Hashtable args = new Hashtable();
            args.Add(StringCodec.DecodeBase64Unicode("12"), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGcAZQB0AEkAbgBmAG8A"));
            args.Add(StringCodec.DecodeBase64Unicode("14"), photo_id);
            if ((secret != null) && (secret != string.Empty))
            {
                args.Add(StringCodec.DecodeBase64Unicode("15"), secret);
            }
            PhotosFullDetailsResponse response = null;
            string data = null;
            // With caching on, the raw response text is fetched with CachingModes.None and kept in
            // data, then deserialized by hand. Keeping the text lets the block further down store
            // it under a custom cache mode once the freshness check is done. With caching off,
            // FetchEntity does the request and the deserialization in one step and data stays
            // null.
            if (this.cachingEnabled)
            {
                data = this.RequestWithApiKey(args, CachingModes.None, EntityTypes.PhotoFullDetails, photo_id);
                response = (PhotosFullDetailsResponse) this.DeserializeXml(data, typeof(PhotosFullDetailsResponse));
                if (response.Status != ResponseStatus.OK)
                {
                    throw new FlickrException(response.Error);
                }
            }
            else
            {
                response = (PhotosFullDetailsResponse) this.FetchEntity(args, typeof(PhotosFullDetailsResponse), EntityTypes.PhotoFullDetails, photo_id);
                if (response.Status != ResponseStatus.OK)
                {
                    throw new FlickrException(response.Error);
                }
            }
            // The stored call details record when this photo's details were last requested. With
            // no details there is nothing to compare, so no cache entries are removed.
            CallDetails details = cacheStore.GetCallDetails(EntityTypes.PhotoFullDetails, photo_id);
            if (details != null)
            {
                DateTime lastUpdate = response.PhotoDetails.Dates.LastUpdate;
                DateTime dateCalled = details.DateCalled;
                // Invalidation happens only when the photo changed after that call, for example a
                // LastUpdate of 10:05 against a DateCalled of 10:00. Equal times or an older
                // update keep every entry.
                if (lastUpdate > dateCalled)
                {
                    // Entries keyed by photo_id cover the details, tags, comments, EXIF,
                    // permissions, contexts, content, favorites, location and sizes of this one
                    // photo.
                    cacheStore.RemoveEntity(EntityTypes.PhotoFullDetails, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoTags, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoComments, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoExif, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoPerms, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoContexts, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoContent, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoFavorites, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoLocation, photo_id);
                    cacheStore.RemoveEntity(EntityTypes.PhotoSizes, photo_id);
                    // These four list entries are keyed by Caller.ID rather than photo_id, because
                    // the same keys are used when Photos_GetUntagged, Photos_GetNotInSet,
                    // Photos_GetRecent and the geo-data query store their pages. A change to one
                    // photo therefore drops the caller's whole cached page for each of them.
                    cacheStore.RemoveEntity(EntityTypes.PhotosUntagged, Caller.ID);
                    cacheStore.RemoveEntity(EntityTypes.PhotosNotInSet, Caller.ID);
                    cacheStore.RemoveEntity(EntityTypes.PhotoRecent, Caller.ID);
                    cacheStore.RemoveEntity(EntityTypes.PhotosWithGeoData, Caller.ID);
                    // The fresh response is stored only when caching is on, because data is
                    // non-null only in that branch. The old PhotoFullDetails entry was removed
                    // above, so the new item stands in for it under the same entity key.
                    if (this.cachingEnabled)
                    {
                        CacheItem item = this.CreateCacheItem(this.BuildQueryString(args, this.apiToken), data, CachingModes.Custom);
                        cacheStore.StoreItem(item, this.BypassCache, cacheStore.BuildEntityKey(EntityTypes.PhotoFullDetails, photo_id));
                    }
                }
            }
            return response.PhotoDetails;
        }

        /// <summary>
        /// DateTime.MinValue works as "no filter" for every date, PrivacyFilters.None and a null
        /// extras add nothing, and paging defaults to 100 per page, page 1.
        /// </summary>
        public PageOfSimplePhotos Photos_GetUntagged()
        {
            return this.Photos_GetUntagged(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, PrivacyFilters.None, null, 100L, 1L);
        }

        public PageOfSimplePhotos Photos_GetUntagged(long per_page, long page)
        {
            return this.Photos_GetUntagged(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, PrivacyFilters.None, null, per_page, page);
        }

        public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras)
        {
            return this.Photos_GetUntagged(min_upload_date, max_upload_date, min_taken_date, max_taken_date, privacy_filter, extras, 100L, 1L);
        }

        /// <summary>
        /// Each optional argument becomes a parameter only when it differs from its sentinel.
        /// Upload dates are sent as Unix time and taken dates as UTC timestamp strings. The privacy
        /// filter is added as the enum value itself, not as a string.
        /// </summary>
        public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page)
        {
            PageOfSimplePhotosResponse response;
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add(StringCodec.DecodeBase64Unicode("16"), StringCodec.DecodeBase64Unicode("17"));
            if (min_upload_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("17"), Formatting.Helpers.ToUnixTime(min_upload_date));
            }
            if (max_upload_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("bQBhAHgAXwB1AHAAbABvAGEAZABfAGQAYQB0AGUA"), Formatting.Helpers.ToUnixTime(max_upload_date));
            }
            if (min_taken_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("18"), Formatting.Helpers.ToUtcTimestampString(min_taken_date));
            }
            if (max_taken_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("20"), Formatting.Helpers.ToUtcTimestampString(max_taken_date));
            }
            if (privacy_filter != PrivacyFilters.None)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("21"), privacy_filter);
            }
            if ((extras != null) && (extras != string.Empty))
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("22"), extras);
            }
            // Paging values of zero or below are left out, so the request carries no per_page or
            // page when 0 is passed.
            if (per_page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("23"), per_page.ToString());
            }
            if (page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("24"), page.ToString());
            }
            // The result is registered as PhotosUntagged under Caller.ID, which is the entry
            // Photos_GetInfo removes when any photo turns out to be newer than its cached details.
            response = (PageOfSimplePhotosResponse) this.FetchEntity(methodParameters, typeof(PageOfSimplePhotosResponse), EntityTypes.PhotosUntagged, Caller.ID);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Photos;
        }

        /// <summary>
        /// Same defaults as the parameterless Photos_GetUntagged: no date, privacy or extras
        /// filters, 100 per page, page 1.
        /// </summary>
        public PageOfSimplePhotos Photos_GetNotInSet()
        {
            return this.Photos_GetNotInSet(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, PrivacyFilters.None, null, 100L, 1L);
        }

        public PageOfSimplePhotos Photos_GetNotInSet(long per_page, long page)
        {
            return this.Photos_GetNotInSet(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, PrivacyFilters.None, null, per_page, page);
        }

        public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras)
        {
            return this.Photos_GetNotInSet(min_upload_date, max_upload_date, min_taken_date, max_taken_date, privacy_filter, extras, 100L, 1L);
        }

        /// <summary>
        /// Builds the request the same way as the full Photos_GetUntagged overload and differs only
        /// in the method value and the entity type used for caching.
        /// </summary>
        public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page)
        {
            PageOfSimplePhotosResponse response;
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add(StringCodec.DecodeBase64Unicode("16"), StringCodec.DecodeBase64Unicode("25"));
            if (min_upload_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("17"), Formatting.Helpers.ToUnixTime(min_upload_date));
            }
            if (max_upload_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("bQBhAHgAXwB1AHAAbABvAGEAZABfAGQAYQB0AGUA"), Formatting.Helpers.ToUnixTime(max_upload_date));
            }
            if (min_taken_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("18"), Formatting.Helpers.ToUtcTimestampString(min_taken_date));
            }
            if (max_taken_date != DateTime.MinValue)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("20"), Formatting.Helpers.ToUtcTimestampString(max_taken_date));
            }
            if (privacy_filter != PrivacyFilters.None)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("21"), privacy_filter);
            }
            if ((extras != null) && (extras != string.Empty))
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("22"), extras);
            }
            if (per_page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("23"), per_page.ToString());
            }
            if (page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("24"), page.ToString());
            }
            // Registered as PhotosNotInSet under Caller.ID, so Photos_GetInfo can invalidate it
            // along with the other caller-level lists.
            response = (PageOfSimplePhotosResponse) this.FetchEntity(methodParameters, typeof(PageOfSimplePhotosResponse), EntityTypes.PhotosNotInSet, Caller.ID);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Photos;
        }

        /// <summary>
        /// Returns the permission settings of one photo. The result is tied to the photo id under
        /// PhotoPerms, so a newer photo seen by Photos_GetInfo removes it.
        /// </summary>
        public Permissions Photos_GetPerms(string photo_id)
        {
            if ((photo_id == null) || (photo_id == string.Empty))
            {
                throw new ArgumentException(StringCodec.DecodeBase64Unicode("13"), StringCodec.DecodeBase64Unicode("13"));
            }
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add(StringCodec.DecodeBase64Unicode("12"), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGcAZQB0AFAAZQByAG0AcwA="));
            methodParameters.Add(StringCodec.DecodeBase64Unicode("14"), photo_id);
            PermissionsResponse response = (PermissionsResponse) this.FetchEntity(methodParameters, typeof(PermissionsResponse), EntityTypes.PhotoPerms, photo_id);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Permissions;
        }

        /// <summary>
        /// Passes a null extras, so only the paging values can add parameters.
        /// </summary>
        public PageOfSimplePhotos Photos_GetRecent(long per_page, long page)
        {
            return this.Photos_GetRecent(null, per_page, page);
        }

        /// <summary>
        /// Passes 0 for both paging values, which leaves them out of the request entirely. This
        /// differs from the other parameterless overloads in this class, which send 100 and 1.
        /// </summary>
        public PageOfSimplePhotos Photos_GetRecent(string extras)
        {
            return this.Photos_GetRecent(extras, 0L, 0L);
        }

        /// <summary>
        /// Only extras and the paging values are optional here, and each is added only when
        /// non-empty or positive. The page is registered as PhotoRecent under Caller.ID.
        /// </summary>
        public PageOfSimplePhotos Photos_GetRecent(string extras, long per_page, long page)
        {
            PageOfSimplePhotosResponse response;
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add(StringCodec.DecodeBase64Unicode("16"), StringCodec.DecodeBase64Unicode("27"));
            if ((extras != null) && (extras != string.Empty))
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("22"), extras);
            }
            if (per_page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("23"), per_page.ToString());
            }
            if (page > 0L)
            {
                methodParameters.Add(StringCodec.DecodeBase64Unicode("24"), page.ToString());
            }
            response = (PageOfSimplePhotosResponse) this.FetchEntity(methodParameters, typeof(PageOfSimplePhotosResponse), EntityTypes.PhotoRecent, Caller.ID);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Photos;
        }

        /// <summary>
        /// Returns the available sizes of one photo, registered as PhotoSizes under the photo id so
        /// that Photos_GetInfo can drop it when the photo changes.
        /// </summary>
        public PhotoSizes Photos_GetSizes(string photo_id)
        {
            if ((photo_id == null) || (photo_id == string.Empty))
            {
                throw new ArgumentException(StringCodec.DecodeBase64Unicode("13"), StringCodec.DecodeBase64Unicode("13"));
            }
            Hashtable methodParameters = new Hashtable();
            methodParameters.Add(StringCodec.DecodeBase64Unicode("12"), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGcAZQB0AFMAaQB6AGUAcwA="));
            methodParameters.Add(StringCodec.DecodeBase64Unicode("14"), photo_id);
            PhotoSizesResponse response = (PhotoSizesResponse) this.FetchEntity(methodParameters, typeof(PhotoSizesResponse), EntityTypes.PhotoSizes, photo_id);
            if (response.Status != ResponseStatus.OK)
            {
                throw new FlickrException(response.Error);
            }
            return response.Sizes;
        }

        /// <summary>
        /// Forwards with no date filters, SortingOrder.None, PrivacyFilters.None, no extras, 100
        /// per page and page 1.
        /// </summary>
        public PageOfSimplePhotos Photos_GetWithGeoData()
        {
            return this.Photos_GetWithGeoData(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, SortingOrder.None, PrivacyFilters.None, null, 100L, 1L);
        }

        /// <summary>
        /// Keeps the caller's four date bounds and fills the rest with the same defaults as the
        /// parameterless overload. DateTime.MinValue in any bound still means no limit on that
        /// side.
        /// </summary>
        public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date)
        {
            return this.Photos_GetWithGeoData(min_upload_date, max_upload_date, min_taken_date, max_taken_date, SortingOrder.None, PrivacyFilters.None, null, 100L, 1L);
        }

        /// <summary>
        /// Adds only the sort order to the date-bounded form, and the privacy, extras and paging
        /// defaults stay the same.
        /// </summary>
        public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, SortingOrder sort)
        {
            return this.Photos_GetWithGeoData(min_upload_date, max_upload_date, min_taken_date, max_taken_date, sort, PrivacyFilters.None, null, 100L, 1L);
        }
    }
}
