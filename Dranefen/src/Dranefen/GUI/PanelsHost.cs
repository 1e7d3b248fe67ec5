#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// Hosts HostedPanels over one another and shows only the selected one, which fills the host.
	/// The first panel added is selected.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("SelectedPanelChanged")]
	public class PanelsHost : Control
	{
		public class HostedPanelEventArgs : EventArgs
		{
			private readonly HostedPanel m_panel;

			public HostedPanelEventArgs(HostedPanel panel)
			{
				m_panel = panel;
			}

			public HostedPanel Panel
			{
				get { return m_panel; }
			}
		}

		private HostedPanel m_selectedPanel;

		public event EventHandler<HostedPanelEventArgs> SelectedPanelChanged;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual HostedPanel SelectedPanel
		{
			get { return m_selectedPanel; }
			set
			{
				if (value == m_selectedPanel)
					return;
				m_selectedPanel = value;
				foreach (Control c in Controls)
				{
					if (c is HostedPanel)
						c.Visible = c == value;
				}
				if (SelectedPanelChanged != null)
					SelectedPanelChanged(this, new HostedPanelEventArgs(value));
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			HostedPanel panel = e.Control as HostedPanel;
			if (panel != null)
			{
				panel.SizeChanged += new EventHandler(Control_SizeChanged);
				panel.Move += new EventHandler(Control_Move);
				Control_SizeChanged(panel, EventArgs.Empty);
				Control_Move(panel, EventArgs.Empty);
				if (SelectedPanel == null)
					SelectedPanel = panel;
				else
					panel.Visible = false;
			}
			base.OnControlAdded(e);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			HostedPanel panel = e.Control as HostedPanel;
			if (panel != null)
			{
				panel.SizeChanged -= new EventHandler(Control_SizeChanged);
				panel.Move -= new EventHandler(Control_Move);
				if (panel == m_selectedPanel)
					m_selectedPanel = null;
			}
			base.OnControlRemoved(e);
		}

		protected override void OnResize(EventArgs e)
		{
			foreach (Control c in Controls)
			{
				if (c is HostedPanel)
				{
					Control_SizeChanged(c, EventArgs.Empty);
					Control_Move(c, EventArgs.Empty);
				}
			}
			base.OnResize(e);
		}

		/// <summary>
		/// Keeps a hosted panel as large as the host.
		/// </summary>
		protected virtual void Control_SizeChanged(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			control.Size = ClientSize;
		}

		/// <summary>
		/// Keeps a hosted panel at the host's top-left corner.
		/// </summary>
		protected virtual void Control_Move(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			control.Location = Point.Empty;
		}
	}
}
