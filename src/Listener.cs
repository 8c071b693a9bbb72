/*
 * Wraps an existing native object pointer as a GLib.Object, adding no members.
 */
namespace Indicate {

	using System;

	public class Listener : GLib.Object {

		public Listener (IntPtr raw) : base (raw) {}
	}
}
