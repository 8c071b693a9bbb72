/*
 * Exposes a managed IndicateServerGetIndicatorListSlotT to native code through NativeDelegate.
 * NativeCallback maps the server pointer back to a Server, hands the indicators pointer over
 * unchanged and returns the managed result. No native error is ever set.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate bool IndicateServerGetIndicatorListSlotTNative (IntPtr server, IntPtr indicators, out IntPtr error);

internal class IndicateServerGetIndicatorListSlotTWrapper {

	public IndicateServerGetIndicatorListSlotTWrapper (IndicateServerGetIndicatorListSlotT managed)
	{
		this.managed = managed;
		if (managed != null)
			NativeDelegate = new IndicateServerGetIndicatorListSlotTNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateServerGetIndicatorListSlotTNative NativeDelegate;
	IndicateServerGetIndicatorListSlotT managed;

	public bool NativeCallback (IntPtr server, IntPtr indicators, out IntPtr error)
	{
		// error is cleared first so native code sees zero whether the call returns normally or
		// throws.
		error = IntPtr.Zero;
		
		try {
			bool __ret = managed (GLib.Object.GetObject (server) as Server, indicators);
			if (release_on_call)
				gch.Free ();
			return __ret;
		} catch (Exception e) {
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
			// After an exception the slot reports false to native code, with error still zero.
			return false;
		}
	}

	public void PersistUntilCalled ()
	{
		release_on_call = true;
		// The handle keeps this wrapper alive until its first call frees it.
		gch = GCHandle.Alloc (this);
	}
	public static IndicateServerGetIndicatorListSlotT GetManagedDelegate (IndicateServerGetIndicatorListSlotTNative native)
	{
		if (native == null)
			return null;
		IndicateServerGetIndicatorListSlotTWrapper wrapper = (IndicateServerGetIndicatorListSlotTWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
