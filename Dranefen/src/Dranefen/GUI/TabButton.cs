#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The tab of a HostedPanel in a TabbedPanelsHost. The selected tab is drawn open towards its
	/// panel, in the host's colours; the others are drawn in the skin's base colour. Dragging
	/// something over a tab selects it when the host's SelectTabOnDragEnter is set.
	/// </summary>
	[ToolboxItem(false)]
	public class TabButton : Button
	{
		private HostedPanel m_relatedPanel;
		private bool m_selected;

		public TabButton()
		{
			AllowDrop = true;
		}

		[Browsable(false)]
		public HostedPanel RelatedPanel
		{
			get { return m_relatedPanel; }
			set { m_relatedPanel = value; }
		}

		/// <summary>
		/// The flags the host measures the tab's text with.
		/// </summary>
		[Browsable(false)]
		public TextFormatFlags TextFormatFlags
		{
			get { return TextFormatFlags.SingleLine; }
		}

		public void ApplySelectedSkin()
		{
			m_selected = true;
			Invalidate();
		}

		public void ApplyNormalSkin()
		{
			m_selected = false;
			Invalidate();
		}

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			TabbedPanelsHost host = Parent as TabbedPanelsHost;
			if (!m_selected || host == null)
			{
				base.DrawBackground(pevent);
				return;
			}
			using (SolidBrush brush = new SolidBrush(host.BackColor))
				pevent.Graphics.FillRectangle(brush, ClientRectangle);
			using (Pen pen = new Pen(host.BorderColor))
				pevent.Graphics.DrawLines(pen, new Point[] {
					new Point(0, Height), new Point(0, 0), new Point(Width - 1, 0), new Point(Width - 1, Height) });
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			TabbedPanelsHost host = Parent as TabbedPanelsHost;
			if (host != null && host.SelectTabOnDragEnter)
				host.TabToSelect = this;
			base.OnDragEnter(drgevent);
		}
	}
}
