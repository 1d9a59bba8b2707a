/*
 * Declares the handler signature for events that pass channel and value data.
 */
namespace CalviTec.Devices.DMX
{
	public delegate void EventHandlerChannel(object sender, EventArgsChannel e);
}
