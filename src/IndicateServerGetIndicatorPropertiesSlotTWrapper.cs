/*
 * Exposes a managed IndicateServerGetIndicatorPropertiesSlotT to native code through
 * NativeDelegate. NativeCallback maps the server pointer to a Server and passes the id through. It
 * also converts and frees the properties string before returning the managed result.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate bool IndicateServerGetIndicatorPropertiesSlotTNative (IntPtr server, uint id, IntPtr properties, out IntPtr error);

internal class IndicateServerGetIndicatorPropertiesSlotTWrapper {

	public IndicateServerGetIndicatorPropertiesSlotTWrapper (IndicateServerGetIndicatorPropertiesSlotT managed)
	{
		this.managed = managed;
		if (managed != null)
			NativeDelegate = new IndicateServerGetIndicatorPropertiesSlotTNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateServerGetIndicatorPropertiesSlotTNative NativeDelegate;
	IndicateServerGetIndicatorPropertiesSlotT managed;

	public bool NativeCallback (IntPtr server, uint id, IntPtr properties, out IntPtr error)
	{
		// error is cleared first and stays zero on every path.
		error = IntPtr.Zero;
		
		try {
			// PtrToStringGFree frees the native properties string, so the caller must not use it
			// afterwards.
			bool __ret = managed (GLib.Object.GetObject (server) as Server, id, GLib.Marshaller.PtrToStringGFree(properties));
			if (release_on_call)
				gch.Free ();
			return __ret;
		} catch (Exception e) {
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
			// After an exception the slot reports false with no error set.
			return false;
		}
	}

	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateServerGetIndicatorPropertiesSlotT GetManagedDelegate (IndicateServerGetIndicatorPropertiesSlotTNative native)
	{
		if (native == null)
			return null;
		// Target is this wrapper because NativeDelegate is bound to NativeCallback on the
		// instance.
		IndicateServerGetIndicatorPropertiesSlotTWrapper wrapper = (IndicateServerGetIndicatorPropertiesSlotTWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
