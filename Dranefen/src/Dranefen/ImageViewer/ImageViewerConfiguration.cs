/*
 * Keeps the image viewer's window size, position and state and its display toggles in the base
 * configuration's parameter store, as strings. Each property converts on every access, so no typed
 * copy is cached. Getters parse with int.Parse or bool.Parse, setters write value.ToString(), and
 * LoadDefaults registers a string for each key in those same formats. ConfigurationPanel hands out
 * an editing panel bound to this instance.
 */
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.ImageViewer
{
	/// <summary>
	/// Configuration for the Image Viewer program
	/// </summary>
	public class ImageViewerConfiguration : General.Configuration
	{
		/// <summary>
		/// Store keys for the settings; a property's getter and setter must use the same key, and
		/// LoadDefaults registers a default for each one.
		/// </summary>
		private readonly string k_WindowWidth = "WindowWidth";
		private readonly string k_WindowHeight = "WindowHeight";
		private readonly string k_WindowLocationX = "WindowLocationX";
		private readonly string k_WindowLocationY = "WindowLocationY";
		private readonly string k_WindowState = "WindowState";
		private readonly string k_ShowImageTracker = "ShowImageTracker";
		private readonly string k_ShowActualSize = "ShowActualSize";
		private readonly string k_DisplayNextPrevious = "DisplayNextPrevious";
		private readonly string k_ShowControlsPanel = "ShowControlsPanel";

		public ImageViewerConfiguration()
			: base("ImageViewer")
		{
		}

		/// <summary>
		/// Defaults are written in the formats the getters parse: decimal integers for size and
		/// position, and bool.TrueString or bool.FalseString, which bool.Parse reads back.
		/// </summary>
		public override void LoadDefaults()
		{
			base.Parameters.SetDefaultParameter(k_WindowWidth, "800");
			base.Parameters.SetDefaultParameter(k_WindowHeight, "600");
			base.Parameters.SetDefaultParameter(k_WindowLocationX, "0");
			base.Parameters.SetDefaultParameter(k_WindowLocationY, "0");
			base.Parameters.SetDefaultEnumParameter<FormWindowState>(k_WindowState, FormWindowState.Normal);
			base.Parameters.SetDefaultParameter(k_ShowImageTracker, bool.TrueString);
			base.Parameters.SetDefaultParameter(k_ShowActualSize, bool.FalseString);
			base.Parameters.SetDefaultParameter(k_DisplayNextPrevious, bool.TrueString);
			base.Parameters.SetDefaultParameter(k_ShowControlsPanel, bool.TrueString);
		}

		/// <summary>
		/// Each read builds a new panel bound to this configuration, so two reads give two
		/// different panels.
		/// </summary>
		public override ConfigurationPanel ConfigurationPanel
		{
			get
			{
				return new ImageViewerConfigurationPanel(this);
			}
		}

		#region Base Properties

		/// <summary>
		/// Parsed on every read; a stored value that is not a decimal integer makes int.Parse throw
		/// FormatException.
		/// </summary>
		public int WindowWidth
		{
			get
			{
				return int.Parse(base.Parameters.GetParameter(k_WindowWidth));
			}
			set
			{
				base.Parameters.SetParameter(k_WindowWidth, value.ToString());
			}
		}

		public int WindowHeight
		{
			get
			{
				return int.Parse(base.Parameters.GetParameter(k_WindowHeight));
			}
			set
			{
				base.Parameters.SetParameter(k_WindowHeight, value.ToString());
			}
		}

		public int WindowLocationX
		{
			get
			{
				return int.Parse(base.Parameters.GetParameter(k_WindowLocationX));
			}
			set
			{
				base.Parameters.SetParameter(k_WindowLocationX, value.ToString());
			}
		}

		public int WindowLocationY
		{
			get
			{
				return int.Parse(base.Parameters.GetParameter(k_WindowLocationY));
			}
			set
			{
				base.Parameters.SetParameter(k_WindowLocationY, value.ToString());
			}
		}

		/// <summary>
		/// Stored through the store's enum helpers, not through int or bool parsing.
		/// </summary>
		public FormWindowState WindowState
		{
			get
			{
				return base.Parameters.GetEnumParameter<FormWindowState>(k_WindowState);
			}
			set
			{
				base.Parameters.SetEnumParameter<FormWindowState>(k_WindowState, value);
			}
		}

		/// <summary>
		/// A bool's ToString gives "True" or "False", the same strings bool.Parse accepts when the
		/// value is read back.
		/// </summary>
		public bool ShowImageTracker
		{
			get
			{
				return bool.Parse(base.Parameters.GetParameter(k_ShowImageTracker));
			}
			set
			{
				base.Parameters.SetParameter(k_ShowImageTracker, value.ToString());
			}
		}

		public bool ShowActualSize
		{
			get
			{
				return bool.Parse(base.Parameters.GetParameter(k_ShowActualSize));
			}
			set
			{
				base.Parameters.SetParameter(k_ShowActualSize, value.ToString());
			}
		}

		public bool DisplayNextPrevious
		{
			get
			{
				return bool.Parse(base.Parameters.GetParameter(k_DisplayNextPrevious));
			}
			set
			{
				base.Parameters.SetParameter(k_DisplayNextPrevious, value.ToString());
			}
		}

		public bool ShowControlsPanel
		{
			get
			{
				return bool.Parse(base.Parameters.GetParameter(k_ShowControlsPanel));
			}
			set
			{
				base.Parameters.SetParameter(k_ShowControlsPanel, value.ToString());
			}
		}
		#endregion
	}
}
