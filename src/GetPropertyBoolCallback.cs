/*
 * Declares a handler given listener, server, indicator, a property name and a bool.
 */
namespace Indicate {

	public delegate void GetPropertyBoolCallback (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, bool propertydata);
}
