/*
 * Stored rectangle held as four floats that converts to the shared Rectangle type, with X and Y as
 * its corner point and Width and Height as its size.
 */
using Common.FieldBook.Shapes;
using Common.Utilities;
using Realms;

namespace DataLoader.Entities
{
	public class Rect: RealmObject
	{
		[MapTo("x")]
		[Preserve]
		public float X { get; set; }

		[MapTo("y")]
		[Preserve]
		public float Y { get; set; }

		[MapTo("width")]
		[Preserve]
		public float Width { get; set; }

		[MapTo("height")]
		[Preserve]
		public float Height { get; set; }

		public Common.Utilities.Rectangle ToRectangle()
		{
			return new Common.Utilities.Rectangle(new Common.Utilities.Point(X, Y), new Common.Utilities.Size(Width, Height));
		}
	}
}
