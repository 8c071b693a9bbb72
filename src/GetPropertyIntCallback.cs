/*
 * Declares a handler given listener, server, indicator, a property name and an int.
 */
namespace Indicate {

	public delegate void GetPropertyIntCallback (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, int propertydata);
}
