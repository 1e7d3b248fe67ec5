/*
 * Event handler delegate taking only EventArgs, with no sender parameter.
 */
using System;

namespace Dranefen.Thumbnails
{
	public delegate void StaticEventHandler(EventArgs e);
}
