/*
 * Exposes a managed IndicateListenerGetServerPropertyCb to native code through NativeDelegate.
 * NativeCallback maps the listener and server pointers back to managed objects and reads the value
 * string. It then calls the managed delegate.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate void IndicateListenerGetServerPropertyCbNative (IntPtr listener, IntPtr server, IntPtr value, IntPtr data);

internal class IndicateListenerGetServerPropertyCbWrapper {

	public IndicateListenerGetServerPropertyCbWrapper (IndicateListenerGetServerPropertyCb managed)
	{
		this.managed = managed;
		// NativeDelegate stays null for a null managed delegate, and GetManagedDelegate then
		// returns null.
		if (managed != null)
			NativeDelegate = new IndicateListenerGetServerPropertyCbNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateListenerGetServerPropertyCbNative NativeDelegate;
	IndicateListenerGetServerPropertyCb managed;

	public void NativeCallback (IntPtr listener, IntPtr server, IntPtr value, IntPtr data)
	{
		try {
			// The value string is only read, not freed, so the native side keeps ownership of it.
			managed (GLib.Object.GetObject (listener) as Listener, server == IntPtr.Zero ? null : (ListenerServer) GLib.Opaque.GetOpaque (server, typeof (ListenerServer), false), GLib.Marshaller.Utf8PtrToString (value));
			if (release_on_call)
				gch.Free ();
		} catch (Exception e) {
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
		}
	}

	/// <summary>
	/// The GCHandle keeps the wrapper alive until its first call frees it.
	/// </summary>
	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateListenerGetServerPropertyCb GetManagedDelegate (IndicateListenerGetServerPropertyCbNative native)
	{
		if (native == null)
			return null;
		IndicateListenerGetServerPropertyCbWrapper wrapper = (IndicateListenerGetServerPropertyCbWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
