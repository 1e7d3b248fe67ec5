/*
 * Writes the whole thumbnail index as XML under the load lock, replacing any earlier index file. A
 * start event is raised before the write and an entry-count event after it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Dranefen.Thumbnails
{
	public static partial class ThumbnailsManager
	{
		#region Public Methods
		static public void SaveThumbnailsData()
		{
			OnStartingDataSave(EventArgs.Empty);

			XmlSerializer xmlSerializer = new XmlSerializer(typeof(ThumbnailCollectionData));

			lock (_thumbnailsLoadLock)
			{
				using (FileStream fileStream = new FileStream(ThumbnailsFolder + DBFileName, FileMode.Create))
					xmlSerializer.Serialize(fileStream, _data);
			}

			OnDataSaveCompleted(new ProcessCountEventArgs(_data.Data.Count));
		}
		#endregion
	}
}
