/*
 * Declares a handler that returns a GLib.PtrArray for the given Indicator.
 */
namespace Indicate {

	public delegate GLib.PtrArray IndicateIndicatorListPropertiesSlotT (Indicator indicator);
}
