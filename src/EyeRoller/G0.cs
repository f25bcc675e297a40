/*
 * Holds one shape's fill region, outline path, two colours, an H0 value, bounds and a scale
 * starting at 1.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EyeRoller
{
	internal class G0
	{
		internal Region Area;

		internal GraphicsPath Outline;

		internal Color FirstColor;

		internal Color SecondColor;

		internal H0 Kind;

		internal Rectangle Bounds = Rectangle.Empty;

		internal float Scale = 1f;

		internal G0()
		{
		}
	}
}
