#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// A panel hosted by a PanelsHost. In a TabbedPanelsHost its Text and Image are shown on its tab,
	/// the tab is shown while TabVisible, and TabWidth is the tab's width in the Individual size mode.
	/// </summary>
	[ToolboxItem(false)]
	public class HostedPanel : Panel
	{
		private Image m_image;
		private bool m_tabVisible = true;
		private int m_tabWidth = 100;

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				UpdateTab();
			}
		}

		[DefaultValue(null)]
		public Image Image
		{
			get { return m_image; }
			set
			{
				m_image = value;
				UpdateTab();
			}
		}

		[DefaultValue(true)]
		public bool TabVisible
		{
			get { return m_tabVisible; }
			set
			{
				m_tabVisible = value;
				UpdateTab();
			}
		}

		[DefaultValue(100)]
		public int TabWidth
		{
			get { return m_tabWidth; }
			set
			{
				m_tabWidth = value;
				UpdateTab();
			}
		}

		private void UpdateTab()
		{
			TabbedPanelsHost host = Parent as TabbedPanelsHost;
			if (host != null)
				host.RepositionControls();
		}
	}
}
