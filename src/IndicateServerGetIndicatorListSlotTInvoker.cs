/*
 * Lets managed code call a native indicator-list slot through an
 * IndicateServerGetIndicatorListSlotT. InvokeNative passes the server handle, with zero for null,
 * and the indicators pointer. It returns the native result or throws when native code sets an
 * error.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateServerGetIndicatorListSlotTInvoker {

	private IndicateServerGetIndicatorListSlotTNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateServerGetIndicatorListSlotTInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateServerGetIndicatorListSlotTInvoker (IndicateServerGetIndicatorListSlotTNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateServerGetIndicatorListSlotTInvoker (IndicateServerGetIndicatorListSlotTNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateServerGetIndicatorListSlotTInvoker (IndicateServerGetIndicatorListSlotTNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	/// <summary>
	/// Each get builds a new delegate bound to this invoker, so the invoker stays reachable while
	/// that delegate is referenced.
	/// </summary>
	internal IndicateServerGetIndicatorListSlotT Handler {
		get {
			return new IndicateServerGetIndicatorListSlotT (InvokeNative);
		}
	}

	private bool InvokeNative (Server server, IntPtr indicators)
	{
IntPtr error = IntPtr.Zero;
		// The indicator list pointer is forwarded as is, and a native error is thrown as a
		// GException, which owns and frees it.
		bool __result = native_cb ((server == null) ? IntPtr.Zero : server.Handle, indicators, out error);
		if (error != IntPtr.Zero) throw new GLib.GException (error);
return __result;
	}
}
}
