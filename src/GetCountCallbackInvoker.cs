/*
 * Adapts a native count callback so managed code can call it as an Indicate.GetCountCallback.
 * Listener and server objects become their raw handles, with null becoming IntPtr.Zero, and the
 * stored user data pointer goes along on every call.
 */
namespace IndicateSharp {

	using System;

	internal class GetCountCallbackInvoker {

		GetCountCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetCountCallbackInvoker (GetCountCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetCountCallbackInvoker (GetCountCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetCountCallbackInvoker (GetCountCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Does something only when a notify was passed to the three-argument constructor. In that
		/// case it hands the user data to the notify once the invoker is finalized.
		/// </summary>
		~GetCountCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetCountCallback Handler {
			get {
				return new Indicate.GetCountCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, uint value)
		{
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, value, __data);
		}
	}
}
