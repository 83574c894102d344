/*
 * Holds print preset settings as plain public fields with no behaviour of their own: seam, skirt
 * and brim, infill, layer and line widths, perimeter counts and support options.
 */
namespace RalriFen.view
{
	public class PresetParamsClass
	{
		public decimal SeamDepth;
		public decimal SeamGap;
		public decimal SeamJitter;
		public int SeamAlignment;
		public bool HideSeamInCornersChecked;

		public bool SkirtChecked;
		public bool BrimGapEnabled, BrimDiaEnabled;
		public decimal BrimGap;

		public int InfillPattern;
		public decimal LayerHeight, FirstLayerHeight,
			PerimWidth, InfillWidth, SkinWidth,
			PerimetersCount, SparseInfill;
		public int InfillIndex;

		public bool SupportChecked, RaftChecked, SolubleChecked, SolubleEnabled,
			CustomSupportChecked, CustomSupportEnabled;

		/// <summary>
		/// Several options keep a Checked flag and an Enabled flag side by side, so both states are
		/// stored independently of each other.
		/// </summary>
		public bool OptimumCheckBoxChecked, OptimumCheckBoxEnabled, 
				SheatheCheckBoxChecked, SheatheCheckBoxEnabled;

		public bool SwitchPanelEnabled;
		public utils.SwitchPos SupportSwitch;

		public decimal ExternalPerim, InternalPerim;
		public decimal ExternalInfill, InternalInfill;
	}
}
