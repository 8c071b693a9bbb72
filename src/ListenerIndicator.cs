/*
 * Holds a raw native pointer through GLib.Opaque's constructor, adding no members.
 */
namespace Indicate {

	using System;

	public class ListenerIndicator : GLib.Opaque {

		public ListenerIndicator (IntPtr raw) : base (raw) {}
	}
}
