/*
 * Wraps an existing native object pointer as a GLib.Object, adding no members.
 */
namespace Indicate {

	using System;

	public class Indicator : GLib.Object {

		public Indicator (IntPtr raw) : base (raw) {}
	}
}
