/*
 * Declares a parameterless, void delegate type usable as an event handler type in this namespace.
 */
namespace AMAnalytics
{
	public delegate void EmptyEventHandler();
}
