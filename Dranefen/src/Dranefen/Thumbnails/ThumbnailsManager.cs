/*
 * Caches JPEG thumbnails of images in a folder under the local application data directory, indexed
 * by a collection that is deserialized from an XML file. GetThumbnail keys each request by path,
 * size and frame. A new key is rendered at once. A known key is rendered again only when the
 * image's last-write time differs or its thumbnail file is missing. Rendering prefers a thumbnail
 * embedded in the image's property items and falls back to drawing from the full image. One lock
 * guards the index, and static events report loading, clearing and each thumbnail handed out or
 * rendered.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

using Dranefen.General;

namespace Dranefen.Thumbnails
{
	#region ThumbnailsManager
	public static partial class ThumbnailsManager
	{
		#region Constants & Statics
		public const string ThumbnailExtension = ".xthumb";

		public const string ThumbnailsFolderName = "\\Dranefen\\ThumbData\\";

		public const string DBFileName = "data.xmldb";


		private static ThumbnailCollectionData _data = new ThumbnailCollectionData();

		/// <summary>
		/// Property item id that is looked up in each image; its raw bytes are read as the embedded
		/// thumbnail image.
		/// </summary>
		private static int _thumbnailDataPropertyNumber = 0x501B;

		#endregion

		#region Private Members
		private static bool _thumbnailsFolderCreated = false;
		private static string _thumbnailsFolder = string.Empty;

		private static ThumbnailQuality _thumbnailsQuality;
		private static EncoderParameters _encoderParams;
		private static ImageCodecInfo _thumbnailsEncoder;

		private static bool _dataLoaded = false;
		/// <summary>
		/// Guards only _data.Data in GetThumbnail and ClearThumbnailsData; rendering and file
		/// checks run outside it.
		/// </summary>
		private static object _thumbnailsLoadLock = new object();

		#endregion

		#region Constructor
		/// <summary>
		/// Assigning the property rather than the field builds the encoder parameters and picks the
		/// codec, so thumbnails can be saved even if no caller ever sets a quality.
		/// </summary>
		static ThumbnailsManager()
		{
			ThumbnailsQuality = ThumbnailQuality.Normal;
		}
		#endregion

		#region Public Properties
		
		static public bool DataLoaded
		{
			get { return _dataLoaded; }
		}

		static public ThumbnailQuality ThumbnailsQuality
		{
			get { return _thumbnailsQuality; }
			// Replaces the single quality parameter with the enum value as a long, so Normal gives
			// JPEG quality 60, and selects the JPEG codec again.
			set
			{
				_thumbnailsQuality = value;
				Memory.DisposeObject(_encoderParams);

				_encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
				_encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)value);

				_thumbnailsEncoder = Imaging.GetCodecFromFormat(ImageFormat.Jpeg);
			}
		}

		static public string ThumbnailsFolder
		{
			get
			{
				// The folder is resolved and created lazily on first read.
				if (_thumbnailsFolder == string.Empty)
					createThumbnailsFolder();

				return _thumbnailsFolder;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Reads the index from data.xmldb. A missing file leaves the current data as it is, and
		/// any read or parse failure replaces it with an empty collection. DataLoaded becomes true
		/// in every case.
		/// </summary>
		static public void LoadThumbnailsData()
		{
			OnStartingDataLoad(EventArgs.Empty);

			createThumbnailsFolder();

			XmlSerializer xmlSerializer = null;

			FileStream fileStream = null;

			try
			{

				xmlSerializer = new XmlSerializer(typeof(ThumbnailCollectionData));
				FileInfo dbFile = new FileInfo(ThumbnailsFolder + DBFileName);
				if (dbFile.Exists)
				{
					fileStream = dbFile.OpenRead();
					_data = xmlSerializer.Deserialize(fileStream) as ThumbnailCollectionData;
				}
			}
			catch
			{
				_data = new ThumbnailCollectionData();
			}
			finally
			{
				if (fileStream != null)
					fileStream.Close();
			}

			_dataLoaded = true;

			OnDataLoadCompleted(new ProcessCountEventArgs(_data.Data.Count));
		}

		static public ThumbnailData GetThumbnail(string imagePath, Size size)
		{
			return GetThumbnail(imagePath, size, 0);
		}

		static public ThumbnailData GetThumbnail(string imagePath, Size size, int frame)
		{
			// The key text looks like C:\a.jpg[{Width=128, Height=128},0] and is hashed to an int,
			// so the same file at another size or frame gets its own entry.
			int key = string.Format("{0}[{1},{2}]", imagePath, size, frame).GetHashCode();

			ThumbnailData thumbnailData = null;
			ThumbnailData storedThumbnailData;
			// Lookup and insertion share the lock, so only one caller can add a given new key, and
			// that caller renders it below.
			lock (_thumbnailsLoadLock)
			{
				// Is it already in the collection
				if (!_data.Data.TryGetValue(key, out storedThumbnailData))
				{
					FileInfo fi = new FileInfo(imagePath);

					thumbnailData = new ThumbnailData(fi, size, frame);
					_data.Data.Add(key, thumbnailData);
				}
			}

			// A new entry is rendered and returned without the timestamp check.
			if (thumbnailData != null)
			{
				recreateThumbnail(thumbnailData);

				OnThumbnailReceived(new ThumbnailDataEventArgs(thumbnailData));

				return thumbnailData;
			}

			DateTime imageStamp = File.GetLastWriteTime(imagePath);

			// ProcessedNow stays false unless recreateThumbnail runs during this call, which tells
			// listeners whether the image was rebuilt.
			storedThumbnailData.ProcessedNow = false;

			// Any difference in the last-write time counts as out of date, whether the file is
			// newer or older.
			bool outOfDate = (imageStamp != storedThumbnailData.LastWrite);

			// Check file existance
			if (outOfDate || !File.Exists(storedThumbnailData.ThumbnailPath))
				recreateThumbnail(storedThumbnailData);

			// The stamp is stored only after rendering succeeds, so if recreateThumbnail throws,
			// the entry stays out of date and the next call tries again.
			if (outOfDate)
				storedThumbnailData.LastWrite = imageStamp;

			OnThumbnailReceived(new ThumbnailDataEventArgs(storedThumbnailData));

			return storedThumbnailData;
		}

		/// <summary>
		/// Deletes every file in the folder, including data.xmldb, and silently skips any that
		/// cannot be deleted. It then empties the index and saves it.
		/// </summary>
		static public void ClearThumbnailsData()
		{
			DirectoryInfo di = new DirectoryInfo(ThumbnailsFolder);
			foreach (FileInfo fileInfo in di.GetFiles())
			{
				try
				{
					fileInfo.Delete();
				}
				catch
				{

				}
			}

			// Read before clearing so that DataCleared reports how many entries were removed.
			int count = _data.Data.Count;
			lock (_thumbnailsLoadLock)
			{
				_data.Data.Clear();
			}

			OnDataCleared(new ProcessCountEventArgs(count));

			SaveThumbnailsData();
		}
		
		#endregion

		#region Private Methods
		/// <summary>
		/// Renders and saves one entry's thumbnail, then raises ThumbnailImageProcessed. An
		/// exception from rendering or saving still disposes the images and attributes, then
		/// propagates without raising the event.
		/// </summary>
		static private void recreateThumbnail(ThumbnailData thumbnailData)
		{
			Bitmap resultImage = null;

			// First we load the image thumbnail, and create a proper thumbnail from that,
			// if it is possible. If not - we draw a thumbnail from the original image
			
			Image originalThumbnail = loadEmbeddedThumbnail(thumbnailData.Path);

			ThumbnailAttributes attributes = new ThumbnailAttributes();
			attributes.FitType = ThumbnailFitTypes.ProportionalFit;
			attributes.BackgroundBrush = new SolidBrush(Color.Black);
			attributes.Size = thumbnailData.Size;
			attributes.LeaveEmptyRegions = false;
			attributes.BackgroundBrush = new SolidBrush(Color.Transparent);
			attributes.UseNearestNeighborIfSmaller = true;

			try
			{
				// The embedded thumbnail is used if it reaches the requested width or height. For
				// example, a 160x120 one passes for a 128x128 request on width, while a 100x80 one
				// falls back to the full file.
				if ((originalThumbnail != null) &&
					((originalThumbnail.Width >= thumbnailData.Size.Width) ||
					(originalThumbnail.Height >= thumbnailData.Size.Height)))
				{
					resultImage = ThumbnailCreator.FromImage(originalThumbnail, attributes, thumbnailData.Frame);
				}
				else
					resultImage = ThumbnailCreator.FromFile(thumbnailData.Path, attributes, thumbnailData.Frame);

				// A null result saves nothing, yet the entry is still marked as processed.
				if (resultImage != null)
					resultImage.Save(thumbnailData.ThumbnailPath, _thumbnailsEncoder, _encoderParams);

				thumbnailData.ProcessedNow = true;
			}
			finally
			{
				attributes.Dispose();

				if (resultImage != null)
					resultImage.Dispose();

				// May be null when the embedded thumbnail could not be loaded
				if (originalThumbnail != null)
					originalThumbnail.Dispose();
			}

			OnThumbnailImageProcessed(new ThumbnailDataEventArgs(thumbnailData));
		}

		/// <summary>
		/// Returns an image built from the embedded property's bytes, or null if the file cannot be
		/// opened, lacks the property or holds bytes that are not an image, since every error is
		/// swallowed.
		/// </summary>
		private static Image loadEmbeddedThumbnail(string path)
		{
			Image returnValue = null;

			FileStream fileStream = null;
			Image originalImage = null;

			try
			{
				fileStream = File.OpenRead(path);

				// validateImageData is false, so the pixel data need not be checked just to read a
				// property.
				originalImage = Image.FromStream(fileStream, false, false);
				PropertyItem pi = originalImage.GetPropertyItem(_thumbnailDataPropertyNumber);

				byte[] thumbnailBytes = pi.Value;

				MemoryStream ms = new MemoryStream(thumbnailBytes.Length);
				ms.Write(thumbnailBytes, 0, thumbnailBytes.Length);
				ms.Position = 0;

				// The image reads from its stream for as long as it lives, so the stream stays open
				returnValue = Image.FromStream(ms);
			}
			catch
			{
			}
			finally
			{
				if (originalImage != null)
					originalImage.Dispose();

				if (fileStream != null)
					fileStream.Close();
			}

			return returnValue;
		}

		/// <summary>
		/// Does its work once; after that it returns at once. The path is LocalApplicationData plus
		/// \Dranefen\ThumbData\, which ends in a separator so file names can be appended directly.
		/// </summary>
		private static void createThumbnailsFolder()
		{
			if (_thumbnailsFolderCreated)
				return;

			_thumbnailsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ThumbnailsFolderName;

			if (!Directory.Exists(_thumbnailsFolder))
				Directory.CreateDirectory(_thumbnailsFolder);

			_thumbnailsFolderCreated = true;
		}
		#endregion

		#region Events

		#region StartingDataLoad Event
		public static event StaticEventHandler StartingDataLoad;

		/// <summary>
		/// The handler is copied to a local before the null check, so a handler removed on another
		/// thread in between cannot cause a call on null; the other raisers below do the same.
		/// </summary>
		private static void OnStartingDataLoad(EventArgs e)
		{
			StaticEventHandler eh = StartingDataLoad;
			if (eh != null)
				eh(e);
		}

		public static event StaticEventHandler StartingDataSave;

		private static void OnStartingDataSave(EventArgs e)
		{
			StaticEventHandler eh = StartingDataSave;
			if (eh != null)
				eh(e);
		}
		#endregion

		#region LoadDataCompleted, SaveDataCompleted & co. Events
		public static event StaticProcessCountEventHandler DataLoadCompleted;

		private static void OnDataLoadCompleted(ProcessCountEventArgs e)
		{
			StaticProcessCountEventHandler eh = DataLoadCompleted;
			if (eh != null)
				eh(e);
		}

		public static event StaticProcessCountEventHandler DataSaveCompleted;

		private static void OnDataSaveCompleted(ProcessCountEventArgs e)
		{
			StaticProcessCountEventHandler eh = DataSaveCompleted;
			if (eh != null)
				eh(e);
		}

		public static event StaticProcessCountEventHandler DataCleared;

		private static void OnDataCleared(ProcessCountEventArgs e)
		{
			StaticProcessCountEventHandler eh = DataCleared;
			if (eh != null)
				eh(e);
		}

		public static event StaticProcessCountEventHandler DataCleaned;

		private static void OnDataCleaned(ProcessCountEventArgs e)
		{
			StaticProcessCountEventHandler eh = DataCleaned;
			if (eh != null)
				eh(e);
		}
		#endregion

		#region ThumbnailReceived and ThumbnailImageProcessed
		public static event StaticThumbnailDataEventHandler ThumbnailReceived;

		private static void OnThumbnailReceived(ThumbnailDataEventArgs e)
		{
			StaticThumbnailDataEventHandler eh = ThumbnailReceived;
			if (eh != null)
				eh(e);
		}

		public static event StaticThumbnailDataEventHandler ThumbnailImageProcessed;

		private static void OnThumbnailImageProcessed(ThumbnailDataEventArgs e)
		{
			StaticThumbnailDataEventHandler eh = ThumbnailImageProcessed;
			if (eh != null)
				eh(e);
		}
		#endregion

		#endregion
	}
	#endregion
}
