/*
 * Holds a raw native pointer through GLib.Opaque's constructor, adding no members.
 */
namespace Indicate {

	using System;

	public class ListenerServer : GLib.Opaque {

		public ListenerServer (IntPtr raw) : base (raw) {}
	}
}
