/*
 * A mutable 2D point with float X and Y, both defaulting to 0.
 */
namespace Com.Norbenia.Geom
{
	public class Point
	{
		public Point(float x = 0, float y = 0)
		{
			this.X = x;
			this.Y = y;
		}

		public float X;
		public float Y;
	}
}
