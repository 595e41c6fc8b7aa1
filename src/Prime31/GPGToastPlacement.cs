/*
 * Three toast placements, zero-based: Top is 0 and Center is 2.
 */
namespace Prime31
{
	public enum GPGToastPlacement
	{
		Top,
		Bottom,
		Center
	}
}
