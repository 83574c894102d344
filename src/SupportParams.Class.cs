/*
 * Holds support settings as plain public fields: integer density and angles, and decimal gaps,
 * band, inflation and widths.
 */
namespace RalriFen.view
{
	public class SupportParamsClass
	{
		public int SupportDensity, SupportAngle;
		public decimal ZGap,
			MainXYGap,
			ZBand,
			SupportInflate;
		public int InterfaceLinesAngle;
		public decimal InterfaceLineWidth,
			InterfaceLinesGap,
			XYGap;
	}
}
