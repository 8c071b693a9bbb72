/*
 * Declares a handler given a listener, a server and a string value.
 */
namespace Indicate {

	public delegate void GetMenuCallback (Listener listener, ListenerServer server, string value);
}
