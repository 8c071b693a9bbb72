/*
 * Turns a native list-properties function into an Indicate.IndicateIndicatorListPropertiesSlotT
 * that returns a result instead of receiving one. The indicator's handle, or IntPtr.Zero for null,
 * is the only argument passed.
 */
namespace IndicateSharp {

	using System;

	internal class IndicateIndicatorListPropertiesSlotTInvoker {

		IndicateIndicatorListPropertiesSlotTNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal IndicateIndicatorListPropertiesSlotTInvoker (IndicateIndicatorListPropertiesSlotTNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal IndicateIndicatorListPropertiesSlotTInvoker (IndicateIndicatorListPropertiesSlotTNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal IndicateIndicatorListPropertiesSlotTInvoker (IndicateIndicatorListPropertiesSlotTNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		~IndicateIndicatorListPropertiesSlotTInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.IndicateIndicatorListPropertiesSlotT Handler {
			get {
				return new Indicate.IndicateIndicatorListPropertiesSlotT (InvokeNative);
			}
		}

		GLib.PtrArray InvokeNative (Indicate.Indicator indicator)
		{
			// The stored user data is not passed to native_cb here. The pointer it returns is
			// wrapped in a new GLib.PtrArray, which becomes the managed result.
			return new GLib.PtrArray(native_cb ((indicator == null) ? IntPtr.Zero : indicator.Handle));
		}
	}
}
