/*
 * Declares a handler given a server, an unsigned id and a string, answering a bool.
 */
namespace Indicate {

	public delegate bool IndicateServerGetIndicatorPropertiesSlotT (Server server, uint id, string properties);
}
