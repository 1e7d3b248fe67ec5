using System;
using System.Collections;

namespace Dranefen.FlickrServices
{
	
    /// <summary>
    /// Permite acceder a los servicios web XML en Flickr.
    /// </summary>
	public sealed partial class FlickrConnector
	{
		/// <summary>
		/// Devuelve informaci&#243;n p&#250;blica del usuario especificado por el par&#225;metro nsid.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n se desea obtener</param>
		/// <returns></returns>
		public Person People_GetInfo(string nsid)
		{
			if(nsid == null || nsid == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGUAbwBwAGwAZQAuAGcAZQB0AEkAbgBmAG8A"));
			args.Add(StringCodec.DecodeBase64Unicode(""), nsid);

			PersonResponse r = (PersonResponse)this.FetchObject(args, typeof(PersonResponse));
			switch(r.Status)
			{
				case (ResponseStatus.OK):
					return r.Person;
				default:
					throw new FlickrException(r.Error);
			}
		}
		
		/// <summary>
		/// Devuelve la informaci&#243;n p&#250;blica sobre grupos de Flickr que pertenecen al usuario especificado por el par&#225;metro nsid.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n de grupos se desea obtener</param>
		/// <returns></returns>
		public PublicGroups People_GetPublicGroups(string nsid)
		{
			if(nsid == null || nsid == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGUAbwBwAGwAZQAuAGcAZQB0AFAAdQBiAGwAaQBjAEcAcgBvAHUAcABzAA=="));
			args.Add(StringCodec.DecodeBase64Unicode(""), nsid);

			PublicGroupsResponse r = (PublicGroupsResponse)this.FetchObject(args, typeof(PublicGroupsResponse));
			switch(r.Status)
			{
				case (ResponseStatus.OK):
					return r.PublicGroups;
				default:
					throw new FlickrException(r.Error);
			}
		}
		
		/// <summary>
		/// Devuelve la informaci&#243;n p&#250;blica sobre fotograf&#237;as de Flickr que pertenecen al usuario especificado por el par&#225;metro nsid.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n de fotograf&#237;as se desea obtener</param>
		/// <returns></returns>
		public Photos People_GetPublicPhotos(string nsid)
		{
			return People_GetPublicPhotos(nsid, null, 0, 0);
		}

		/// <summary>
		/// Devuelve la informaci&#243;n p&#250;blica sobre fotograf&#237;as de Flickr que pertenecen al usuario especificado por el par&#225;metro nsid.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n de fotograf&#237;as se desea obtener</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <returns></returns>
		public Photos People_GetPublicPhotos(string nsid, string extras)
		{
			return People_GetPublicPhotos(nsid, extras, 100, 1);
		}

		/// <summary>
		/// Devuelve la informaci&#243;n p&#250;blica sobre fotograf&#237;as de Flickr que pertenecen al usuario especificado por el par&#225;metro nsid, limitado por el tama&#241;o del conjunto de fotograf&#237;as.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n de fotograf&#237;as se desea obtener</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <param name="perpage">Tama&#241;o del conjunto de fotograf&#237;as del grupo que se desea obtener</param>
		/// <returns></returns>
		public Photos People_GetPublicPhotos(string nsid, string extras, long perpage)
		{
			return People_GetPublicPhotos(nsid, extras, perpage, 1);
		}

		/// <summary>
		/// Devuelve la informaci&#243;n p&#250;blica sobre fotograf&#237;as de Flickr que pertenecen al usuario especificado por el par&#225;metro nsid, limitado por el tama&#241;o del conjunto de fotograf&#237;as.
		/// </summary>
		/// <param name="nsid">ID del usuario de cuya informaci&#243;n de fotograf&#237;as se desea obtener</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <param name="perpage">Tama&#241;o del conjunto de fotograf&#237;as del grupo que se desea obtener</param>
		/// <param name="page">El n&#250;mero de p&#225;gina a seleccionar en el conjunto de de fotograf&#237;as del grupo</param>
		/// <returns></returns>
		public Photos People_GetPublicPhotos(string nsid, string extras, long perpage, long page)
		{
			if(nsid == null || nsid == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGUAbwBwAGwAZQAuAGcAZQB0AFAAdQBiAGwAaQBjAFAAaABvAHQAbwBzAA=="));
			args.Add(StringCodec.DecodeBase64Unicode(""), nsid);
			if(extras != null && extras != string.Empty)
				args.Add(StringCodec.DecodeBase64Unicode("ZQB4AHQAcgBhAHMA"), extras);
			if(perpage > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), perpage.ToString());
			if(page > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), page.ToString());

			PhotosResponse r = (PhotosResponse)this.FetchObject(args, typeof(PhotosResponse));
			switch(r.Status)
			{
				case (ResponseStatus.OK):
					return r.Photos;
				default:
					throw new FlickrException(r.Error);
			}	
		}
		
		/// <summary>
		/// Obtiene informaci&#243;n del estado de la cuenta en Flickr del usuario cuyo Token ha sido especificado
		/// con anterioridad.
		/// </summary>
		/// <returns>Objeto de tipo <see cref="Dranefen.FlickrServices.UploadStatus"/> con la informaci&#243;n del estado de la cuenta del usuario</returns>
		public UploadStatus People_GetUploadStatus()
		{
			string token = this.apiToken;
			if(token == null || token == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("QQBwAGkAIABUAG8AawBlAG4AIABjAGEAbgBuAG8AdAAgAGIAZQAgAGUAbQBwAHQAeQA="), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGUAbwBwAGwAZQAuAGcAZQB0AFUAcABsAG8AYQBkAFMAdABhAHQAdQBzAA=="));

			ResponseBase r = (ResponseBase)this.FetchResponse(args);
			if(r.Status != ResponseStatus.OK)
				throw new FlickrException(r.Error);

			return UploadStatus.ParseFromXml(r.AllElements[0]);
		}
		
		/// <summary>
		/// Hace girar una imagen 90&#176;, 180&#176; o 270&#176; a la vez.
		/// </summary>
		/// <param name="photo_id">ID de la imagen de Flickr que quiere rotarse</param>
		/// <param name="degrees">&#193;ngulo de rotaci&#243;n</param>
		public void Photos_Transform_Rotate(string photo_id, RotatationDegrees degrees)
		{
			if(photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));
			if(degrees == 0)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode(""));
			

			Hashtable args = new Hashtable();
			
			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAHQAcgBhAG4AcwBmAG8AcgBtAC4AcgBvAHQAYQB0AGUA"));
			args.Add(StringCodec.DecodeBase64Unicode(""), photo_id);
			args.Add(StringCodec.DecodeBase64Unicode(""), ((int)degrees).ToString());
			
			ResponseBase r = (ResponseBase)this.FetchObject(args, typeof(ResponseBase));
			if(r.Status != ResponseStatus.OK)
				throw new FlickrException(r.Error);
		}
		
		/// <summary>
		/// A&#241;ade una imagen, especificada por medio de su <paramref name="photo_id" />, al grupo cuyo ID
		/// haya sido especificado por el par&#225;metro <paramref name="group_id" />.
		/// </summary>
		/// <param name="photo_id">ID de la imagen de Flickr que se desea a&#241;adir.</param>
		/// <param name="group_id">ID del grupo de Flickr al que se desea a&#241;adir la imagen.</param>
		public void Groups_Pools_Add(string photo_id, string group_id)
		{
			if(photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));
			if(group_id == null || group_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkAA=="));
			

			Hashtable args = new Hashtable();
			
			args.Add(StringCodec.DecodeBase64Unicode("bQBlAHQAaABvAGQA"), StringCodec.DecodeBase64Unicode(""));
			args.Add(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkAA=="), photo_id);
			args.Add(StringCodec.DecodeBase64Unicode(""), group_id);
			
			ResponseBase r = (ResponseBase)this.FetchObject(args, typeof(ResponseBase));
			if(r.Status != ResponseStatus.OK)
				throw new FlickrException(r.Error);
		}

		/// <summary>
		/// Obtiene el contexto de una imagen de un grupo. Es decir, devuelve la imagen anterior y la siguiente
		/// en un conjunto determinado de imagenes correspondiente.
		/// </summary>
		/// <param name="photo_id">ID de la imagen de Flickr de la que se desea obtener su contexto</param>
		/// <param name="group_id">ID del grupo de Flick que alberga la im&#225;gen correspondiente</param>
		/// <returns></returns>
		public ContextPhotos Groups_Pools_GetContext(string photo_id, string group_id)
		{
			if(photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));
			if(group_id == null || group_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkAA=="));
			

			Hashtable args = new Hashtable();
			
			args.Add(StringCodec.DecodeBase64Unicode("bQBlAHQAaABvAGQA"), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBnAHIAbwB1AHAAcwAuAHAAbwBvAGwAcwAuAGcAZQB0AEMAbwBuAHQAZQB4AHQA"));
			args.Add(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkAA=="), photo_id);
			args.Add(StringCodec.DecodeBase64Unicode(""), group_id);
			
			ContextPhotosResponse r = (ContextPhotosResponse)this.FetchObject(args, typeof(ContextPhotosResponse));
			if(r.Status == ResponseStatus.OK)
			{
				return new ContextPhotos(r.PrevPhoto, r.NextPhoto);
			}
			else
				throw new FlickrException(r.Error);
		}
		
		/// <summary>
		/// Devuelve la lista de grupos de los que el usuario es miembro.
		/// </summary>
		/// <returns>Listado de grupos del usuario</returns>
		public MemberGroups Groups_Pools_GetGroups()
		{
			return Groups_Pools_GetGroups(400, 1);
		}

		/// <summary>
		/// Devuelve la lista de grupos de los que el usuario es miembro.
		/// </summary>
		/// <param name="per_page">Resultados por p&#225;gina</param>
		/// <returns>Listado de grupos del usuario</returns>
		public MemberGroups Groups_Pools_GetGroups(long per_page)
		{
			return Groups_Pools_GetGroups(per_page, 1);
		}

		/// <summary>
		/// Devuelve la lista de grupos de los que el usuario es miembro.
		/// </summary>
		/// <param name="per_page">Resultados por p&#225;gina</param>
		/// <param name="page">Entero indicando el n&#250;mero de p&#225;gina</param>
		/// <returns>Listado de grupos del usuario</returns>
		public MemberGroups Groups_Pools_GetGroups(long per_page, long page)
		{
			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode(""));
			if(per_page > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), per_page.ToString());
			if(page > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), page.ToString());
			
			MemberGroupsResponse r = (MemberGroupsResponse)this.FetchObject(args, typeof(MemberGroupsResponse));
			switch(r.Status)
			{
				case (ResponseStatus.OK):
					return r.Groups;
				default:
					throw new FlickrException(r.Error);
			}
		}
		
		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id)
		{
			return Groups_Pools_GetPhotos(group_id, null, null, null, 100, 1);
		}

		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <param name="tags">Etiquetas que delimitar&#225;n la busqueda. Se limitar&#225; el n&#250;mero de resultados a las fotograf&#237;as que presenten las etiquetas indicadas.</param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id, string tags)
		{
			return Groups_Pools_GetPhotos(group_id, tags, null, null, 100, 1);
		}
		
		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <param name="tags">Etiquetas que delimitar&#225;n la busqueda. Se limitar&#225; el n&#250;mero de resultados a las fotograf&#237;as que presenten las etiquetas indicadas.</param>
		/// <param name="user_id">ID del propietario del grupo que se desea utilizar como filtro para la b&#250;squeda. Filtrar&#225; las fotograf&#237;as para que queden &#250;nicamente aquellas del propietario en cuesti&#243;n.</param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id, string tags, string user_id)
		{
			return Groups_Pools_GetPhotos(group_id, tags, user_id, null, 100, 1);
		}
		
		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <param name="tags">Etiquetas que delimitar&#225;n la busqueda. Se limitar&#225; el n&#250;mero de resultados a las fotograf&#237;as que presenten las etiquetas indicadas.</param>
		/// <param name="user_id">ID del propietario del grupo que se desea utilizar como filtro para la b&#250;squeda. Filtrar&#225; las fotograf&#237;as para que queden &#250;nicamente aquellas del propietario en cuesti&#243;n.</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id, string tags, string user_id, string extras)
		{
			return Groups_Pools_GetPhotos(group_id, tags, user_id, extras, 100, 1);
		}
		
		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <param name="tags">Etiquetas que delimitar&#225;n la busqueda. Se limitar&#225; el n&#250;mero de resultados a las fotograf&#237;as que presenten las etiquetas indicadas.</param>
		/// <param name="user_id">ID del propietario del grupo que se desea utilizar como filtro para la b&#250;squeda. Filtrar&#225; las fotograf&#237;as para que queden &#250;nicamente aquellas del propietario en cuesti&#243;n.</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <param name="per_page">Tama&#241;o del conjunto de fotograf&#237;as del grupo que se desea obtener</param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id, string tags, string user_id, string extras, long per_page)
		{
			return Groups_Pools_GetPhotos(group_id, tags, user_id, extras, per_page, 1);
		}
		
		/// <summary>
		/// Obtiene la informaci&#243;n p&#250;blica de las fotograf&#237;as de un grupo de Flickr al que pertenezca el usuario en cuesti&#243;n.
		/// </summary>
		/// <param name="group_id">ID del grupo del que se quiere obtener informaci&#243;n</param>
		/// <param name="tags">Etiquetas que delimitar&#225;n la busqueda. Se limitar&#225; el n&#250;mero de resultados a las fotograf&#237;as que presenten las etiquetas indicadas.</param>
		/// <param name="user_id">ID del propietario del grupo que se desea utilizar como filtro para la b&#250;squeda. Filtrar&#225; las fotograf&#237;as para que queden &#250;nicamente aquellas del propietario en cuesti&#243;n.</param>
		/// <param name="extras">Informaci&#243;n adicional de las im&#225;genes que se desea recuperar. Esta informaci&#243;n se a&#241;adir&#225; al final de <see cref="Dranefen.FlickrServices.Photos"/></param>
		/// <param name="per_page">Tama&#241;o del conjunto de fotograf&#237;as del grupo que se desea obtener</param>
		/// <param name="page">El n&#250;mero de p&#225;gina a seleccionar en el conjunto de de fotograf&#237;as del grupo</param>
		/// <returns>Fotograf&#237;as del grupo de Flickr y el tama&#241;o del conjunto de fotograf&#237;as</returns>
		public Photos Groups_Pools_GetPhotos(string group_id, string tags, string user_id, string extras, long per_page, long page)
		{
			if(group_id == null || group_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBnAHIAbwB1AHAAcwAuAHAAbwBvAGwAcwAuAGcAZQB0AFAAaABvAHQAbwBzAA=="));
			args.Add(StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkAA=="), group_id);
			if(tags != null && tags != string.Empty)
				args.Add(StringCodec.DecodeBase64Unicode("dABhAGcAcwA="), tags);
			if(user_id != null && user_id != string.Empty)
				args.Add(StringCodec.DecodeBase64Unicode("dQBzAGUAcgBfAGkAZAA="), user_id);
			if(extras != null && extras != string.Empty)
				args.Add(StringCodec.DecodeBase64Unicode("ZQB4AHQAcgBhAHMA"), extras);
			if(per_page > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), per_page.ToString());
			if(page > 0)
				args.Add(StringCodec.DecodeBase64Unicode(""), page.ToString());

			PhotosResponse r = (PhotosResponse)this.FetchObject(args, typeof(PhotosResponse));
			switch(r.Status)
			{
				case (ResponseStatus.OK):
					return r.Photos;
				default:
					throw new FlickrException(r.Error);
			}	
		}
		
		/// <summary>
		/// Elimina una imagen del grupo de Flickr cuyo ID se especific&#243; mediante <paramref name="group_id" />.
		/// </summary>
		/// <param name="photo_id">ID de la imagen de Flickr</param>
		/// <param name="group_id">ID del grupo de Flcikr</param>
		public void Groups_Pools_Remove(string photo_id, string group_id)
		{
			if(photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));
			if(group_id == null || group_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode("ZwByAG8AdQBwAF8AaQBkAA=="));
			

			Hashtable args = new Hashtable();
			
			args.Add(StringCodec.DecodeBase64Unicode("bQBlAHQAaABvAGQA"), StringCodec.DecodeBase64Unicode(""));
			args.Add(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkAA=="), photo_id);
			args.Add(StringCodec.DecodeBase64Unicode(""), group_id);
			
			ResponseBase r = (ResponseBase)this.FetchObject(args, typeof(ResponseBase));
			if(r.Status != ResponseStatus.OK)
				throw new FlickrException(r.Error);
		}
		
		/// <summary>
		/// Obtiene la geolocalizaci&#243;n de una imagen. Devuelve par&#225;metros longitud, latitud, accuracy y context
		/// de la imagen especificada por photo_id.
		/// </summary>
		/// <param name="photo_id">ID de la imagen de Flickr</param>
		public PhotoLocation Photos_Geo_GetLocation(string photo_id)
		{
			if(photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(StringCodec.DecodeBase64Unicode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), StringCodec.DecodeBase64Unicode(""));

			Hashtable args = new Hashtable();

			args.Add(StringCodec.DecodeBase64Unicode(""), StringCodec.DecodeBase64Unicode("ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGcAZQBvAC4AZwBlAHQATABvAGMAYQB0AGkAbwBuAA=="));
			args.Add(StringCodec.DecodeBase64Unicode(""), photo_id);

			PhotoLocationResponse r = (PhotoLocationResponse)this.FetchObject(args, typeof(PhotoLocationResponse));
			switch(r.Status)
			{
				case ResponseStatus.OK:
					return r.Location;
				default:
					throw new FlickrException(r.Error);
			}	
		}
	}

}
