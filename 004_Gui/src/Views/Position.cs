/*
 * Enum of three placements: head, body and tail.
 */
namespace Gui.Views
{
	public enum Position
	{
		Head,
		Body,
		Tail,
	}
}
