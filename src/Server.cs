namespace Indicate {

	using System;

	/// <summary>
	/// Wraps an existing native object pointer as a GLib.Object, adding no members.
	/// </summary>
	public class Server : GLib.Object {

		public Server (IntPtr raw) : base (raw) {}
	}
}
