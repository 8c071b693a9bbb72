/*
 * Declares a handler given listener, server, indicator, a property name and a string.
 */
namespace Indicate {

	public delegate void GetPropertyCallback (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, string propertydata);
}
