/*
 * Lets managed code call a native server string-property callback through an
 * IndicateListenerGetServerPropertyCb. InvokeNative passes the listener and server handles, with
 * zero for null, and a GLib copy of the value. It passes the stored user data with them and frees
 * the copy afterwards.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateListenerGetServerPropertyCbInvoker {

	private IndicateListenerGetServerPropertyCbNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateListenerGetServerPropertyCbInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateListenerGetServerPropertyCbInvoker (IndicateListenerGetServerPropertyCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateListenerGetServerPropertyCbInvoker (IndicateListenerGetServerPropertyCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateListenerGetServerPropertyCbInvoker (IndicateListenerGetServerPropertyCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateListenerGetServerPropertyCb Handler {
		get {
			return new IndicateListenerGetServerPropertyCb (InvokeNative);
		}
	}

	private void InvokeNative (Listener listener, ListenerServer server, string value)
	{
		// The copy lives only for the native call and is freed right after it returns.
		IntPtr native_value = GLib.Marshaller.StringToPtrGStrdup (value);
		native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, native_value, __data);
		GLib.Marshaller.Free (native_value);
	}
}
}
