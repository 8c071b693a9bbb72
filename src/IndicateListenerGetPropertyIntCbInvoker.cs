/*
 * Lets managed code call a native integer get-property callback through an
 * IndicateListenerGetPropertyIntCb. InvokeNative passes handles for the listener, server and
 * indicator, with zero for null, and a GLib copy of the property name. It also passes the integer
 * value and the stored user data.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateListenerGetPropertyIntCbInvoker {

	private IndicateListenerGetPropertyIntCbNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateListenerGetPropertyIntCbInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateListenerGetPropertyIntCbInvoker (IndicateListenerGetPropertyIntCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateListenerGetPropertyIntCbInvoker (IndicateListenerGetPropertyIntCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateListenerGetPropertyIntCbInvoker (IndicateListenerGetPropertyIntCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateListenerGetPropertyIntCb Handler {
		get {
			return new IndicateListenerGetPropertyIntCb (InvokeNative);
		}
	}

	private void InvokeNative (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, int propertydata)
	{
		// The int value crosses unchanged; only the property name is copied, and it is not freed
		// here.
		native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
	}
}
}
