/*
 * Lets managed code call a native server unsigned-integer callback through an
 * IndicateListenerGetServerUintPropertyCb. InvokeNative passes the listener and server handles,
 * with zero for null. It passes the value unchanged and the stored user data with them.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateListenerGetServerUintPropertyCbInvoker {

	private IndicateListenerGetServerUintPropertyCbNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateListenerGetServerUintPropertyCbInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateListenerGetServerUintPropertyCbInvoker (IndicateListenerGetServerUintPropertyCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateListenerGetServerUintPropertyCbInvoker (IndicateListenerGetServerUintPropertyCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateListenerGetServerUintPropertyCbInvoker (IndicateListenerGetServerUintPropertyCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateListenerGetServerUintPropertyCb Handler {
		get {
			return new IndicateListenerGetServerUintPropertyCb (InvokeNative);
		}
	}

	private void InvokeNative (Listener listener, ListenerServer server, uint value)
	{
		// Nothing is allocated here, so there is nothing to free after the call.
		native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, value, __data);
	}
}
}
