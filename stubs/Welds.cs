// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): welds between two parts and
// polygon welds along their own points.
using System.Collections;

namespace Tekla.Structures.Model
{
    public abstract class BaseWeld : ModelObject
    {
        public enum WeldTypeEnum
        {
            WELD_TYPE_NONE, WELD_TYPE_EDGE_FLANGE, WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT,
            WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT, WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,
            WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE, WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE,
            WELD_TYPE_U_GROOVE_SINGLE_U_BUTT, WELD_TYPE_J_GROOVE_J_BUTT, WELD_TYPE_BEVEL_BACKING,
            WELD_TYPE_FILLET, WELD_TYPE_PLUG, WELD_TYPE_SPOT, WELD_TYPE_SEAM, WELD_TYPE_SLOT,
            WELD_TYPE_FLARE_BEVEL_GROOVE, WELD_TYPE_FLARE_V_GROOVE, WELD_TYPE_CORNER_FLANGE,
            WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET,
            WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET, WELD_TYPE_MELT_THROUGH,
            STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT, STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,
            WELD_TYPE_EDGE, WELD_TYPE_ISO_SURFACING, WELD_TYPE_FOLD, WELD_TYPE_INCLINED
        }
        public enum WeldContourEnum { WELD_CONTOUR_NONE, WELD_CONTOUR_FLUSH, WELD_CONTOUR_CONVEX, WELD_CONTOUR_CONCAVE }
        public enum WeldFinishEnum
        {
            WELD_FINISH_NONE, WELD_FINISH_GRIND, WELD_FINISH_MACHINE, WELD_FINISH_CHIP,
            WELD_FINISH_FINISHED_WELD, WELD_FINISH_SMOOTH_TRANSITION
        }
        public enum WeldPlacementTypeEnum { PLACEMENT_AUTO, PLACEMENT_MAIN, PLACEMENT_SECONDARY }
        public enum WeldPreparationTypeEnum { PREPARATION_NONE, PREPARATION_AUTO, PREPARATION_MAIN, PREPARATION_SECONDARY }
        public enum WeldNDTInspectionEnum
        {
            WELD_NDT_INSPECTION_NONE, WELD_NDT_INSPECTION_A, WELD_NDT_INSPECTION_B,
            WELD_NDT_INSPECTION_C, WELD_NDT_INSPECTION_D, WELD_NDT_INSPECTION_E
        }
        public enum WeldElectrodeClassificationEnum
        {
            WELD_ELECTRODE_CLASSIFICATION_NONE, WELD_ELECTRODE_CLASSIFICATION_35, WELD_ELECTRODE_CLASSIFICATION_42,
            WELD_ELECTRODE_CLASSIFICATION_50, WELD_ELECTRODE_CLASSIFICATION_E60XX, WELD_ELECTRODE_CLASSIFICATION_E70XX,
            WELD_ELECTRODE_CLASSIFICATION_E80XX, WELD_ELECTRODE_CLASSIFICATION_E90XX
        }
        public enum WeldProcessTypeEnum
        {
            WELD_PROCESS_NONE, WELD_PROCESS_SMAW, WELD_PROCESS_SAW, WELD_PROCESS_GMAW,
            WELD_PROCESS_FCAW, WELD_PROCESS_ESW, WELD_PROCESS_EGW
        }

        public ModelObject MainObject { get; set; }
        public ModelObject SecondaryObject { get; set; }

        public string PrefixAboveLine { get; set; } = "";
        public double SizeAbove { get; set; }
        public WeldTypeEnum TypeAbove { get; set; }
        public double AngleAbove { get; set; }
        public WeldContourEnum ContourAbove { get; set; }
        public WeldFinishEnum FinishAbove { get; set; }
        public double RootFaceAbove { get; set; }
        public double EffectiveThroatAbove { get; set; }
        public double RootOpeningAbove { get; set; }
        public int IncrementAmountAbove { get; set; }
        public double LengthAbove { get; set; }
        public double PitchAbove { get; set; }

        public string PrefixBelowLine { get; set; } = "";
        public double SizeBelow { get; set; }
        public WeldTypeEnum TypeBelow { get; set; }
        public double AngleBelow { get; set; }
        public WeldContourEnum ContourBelow { get; set; }
        public WeldFinishEnum FinishBelow { get; set; }
        public double RootFaceBelow { get; set; }
        public double EffectiveThroatBelow { get; set; }
        public double RootOpeningBelow { get; set; }
        public int IncrementAmountBelow { get; set; }
        public double LengthBelow { get; set; }
        public double PitchBelow { get; set; }

        public bool AroundWeld { get; set; }
        public bool ShopWeld { get; set; }
        public bool ConnectAssemblies { get; set; }
        public WeldPlacementTypeEnum Placement { get; set; }
        public WeldPreparationTypeEnum Preparation { get; set; }
        public WeldNDTInspectionEnum NDTInspection { get; set; }
        public WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }
        public double ElectrodeStrength { get; set; }
        public double ElectrodeCoefficient { get; set; }
        public WeldProcessTypeEnum ProcessType { get; set; }
        public string ReferenceText { get; set; } = "";
    }

    public class Weld : BaseWeld
    {
        public enum WeldPositionEnum
        {
            WELD_POSITION_PLUS_X, WELD_POSITION_MINUS_X, WELD_POSITION_PLUS_Y,
            WELD_POSITION_MINUS_Y, WELD_POSITION_PLUS_Z, WELD_POSITION_MINUS_Z
        }

        public WeldPositionEnum Position { get; set; }
    }

    public class PolygonWeld : BaseWeld
    {
        public Polygon Polygon { get; set; } = new Polygon();
    }

    public class Polygon
    {
        public ArrayList Points { get; set; } = new ArrayList();
    }
}
