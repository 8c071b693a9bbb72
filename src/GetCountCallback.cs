/*
 * Declares a handler given a listener, a server and an unsigned value.
 */
namespace Indicate {

	public delegate void GetCountCallback (Listener listener, ListenerServer server, uint value);
}
