using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dranefen.Thumbnails
{
	#region ThumbnailCollectionData
	/// <summary>
	/// The thumbnails index stored in the thumbnails folder
	/// </summary>
	public class ThumbnailCollectionData
	{
		#region Entry
		public class Entry
		{
			[XmlAttribute]
			public int Key;

			public ThumbnailData Thumbnail;
		}
		#endregion

		private Dictionary<int, ThumbnailData> _data = new Dictionary<int, ThumbnailData>();

		[XmlIgnore]
		public Dictionary<int, ThumbnailData> Data
		{
			get { return _data; }
		}

		// The dictionary cannot be serialized, so it is stored as a list of entries
		public Entry[] Entries
		{
			get
			{
				List<Entry> entries = new List<Entry>();
				foreach (KeyValuePair<int, ThumbnailData> pair in _data)
				{
					Entry entry = new Entry();
					entry.Key = pair.Key;
					entry.Thumbnail = pair.Value;
					entries.Add(entry);
				}
				return entries.ToArray();
			}
			set
			{
				_data.Clear();
				foreach (Entry entry in value)
					_data[entry.Key] = entry.Thumbnail;
			}
		}
	}
	#endregion
}
