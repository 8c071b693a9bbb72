/*
 * Lets managed code call a native indicator-properties slot through an
 * IndicateServerGetIndicatorPropertiesSlotT. InvokeNative passes the server handle, with zero for
 * null, the indicator id and a GLib copy of the properties string. It returns the native result or
 * throws when native code sets an error.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateServerGetIndicatorPropertiesSlotTInvoker {

	private IndicateServerGetIndicatorPropertiesSlotTNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateServerGetIndicatorPropertiesSlotTInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateServerGetIndicatorPropertiesSlotTInvoker (IndicateServerGetIndicatorPropertiesSlotTNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateServerGetIndicatorPropertiesSlotTInvoker (IndicateServerGetIndicatorPropertiesSlotTNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateServerGetIndicatorPropertiesSlotTInvoker (IndicateServerGetIndicatorPropertiesSlotTNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateServerGetIndicatorPropertiesSlotT Handler {
		get {
			return new IndicateServerGetIndicatorPropertiesSlotT (InvokeNative);
		}
	}

	private bool InvokeNative (Server server, uint id, string properties)
	{
// The copied properties string is not freed here; the wrapper side frees its properties argument
// with PtrToStringGFree.
IntPtr native_properties = GLib.Marshaller.StringToPtrGStrdup (properties);
IntPtr error = IntPtr.Zero;
		// A native error is thrown as a GException, which owns and frees it.
		bool __result = native_cb ((server == null) ? IntPtr.Zero : server.Handle, id, native_properties, out error);
		if (error != IntPtr.Zero) throw new GLib.GException (error);
return __result;
	}
}
}
