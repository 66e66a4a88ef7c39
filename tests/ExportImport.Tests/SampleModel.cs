/*
 * Builds one sample of each kind of object in the open Tekla model: a beam, a polybeam and a
 * contour plate, then a fitting and cut plane on the beam, a boolean cut on the plate, three bolt
 * groups, two welds, a surface treatment and a grid. Each object goes through Insert, which
 * inserts it, sets phase 2 and two user properties, and then calls Modify. Bolt and WeldBetween
 * read the Beam and Plate fields, so they run only after both parts are built and inserted. The
 * work plane is moved only for the grid and then set back to the global one.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace ExportImport.Tests
{
    /// <summary>
    /// A model as a Tekla user builds it: one object of each type that the export writes, each
    /// with its own values, a phase and user-defined attributes, one with a space in its name.
    /// </summary>
    class SampleModel
    {
        /// <summary>
        /// Public, so callers can compare what the export writes against the objects inserted here.
        /// </summary>
        public Beam Beam, Cutter;
        public PolyBeam PolyBeam;
        public ContourPlate Plate;

        public SampleModel()
        {
            // The end point's Z of 0.5 and the settings below give the beam non-whole and
            // non-default values to carry through.
            Beam = new Beam { Name = "BEAM", Finish = "PAINT", Class = "3", StartPoint = new Point(0, 0, 0), EndPoint = new Point(6000, 0, 0.5) };
            Beam.Profile.ProfileString = "HEA300";
            Beam.Material.MaterialString = "S355";
            Beam.PartNumber.Prefix = "P";
            Beam.PartNumber.StartNumber = 10;
            Beam.AssemblyNumber.Prefix = "A";
            Beam.AssemblyNumber.StartNumber = 20;
            // All three position axes get a non-default choice and a non-zero offset.
            Beam.Position.Plane = Position.PlaneEnum.LEFT;
            Beam.Position.PlaneOffset = 5;
            Beam.Position.Rotation = Position.RotationEnum.TOP;
            Beam.Position.RotationOffset = 1.5;
            Beam.Position.Depth = Position.DepthEnum.BEHIND;
            Beam.Position.DepthOffset = 2;
            Beam.StartPointOffset.Dx = 10;
            Beam.EndPointOffset.Dz = -3;
            // Each deforming value is different (1 to 4), so a swap between any two of them shows.
            Beam.DeformingData.Angle = 1;
            Beam.DeformingData.Angle2 = 2;
            Beam.DeformingData.Cambering = 3;
            Beam.DeformingData.Shortening = 4;
            Insert(Beam);

            PolyBeam = new PolyBeam { Name = "POLY", Class = "4" };
            PolyBeam.Profile.ProfileString = "IPE200";
            PolyBeam.Contour.AddContourPoint(Corner(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            // Only the middle corner is chamfered, a rounding with X 50 and Y 0.
            PolyBeam.Contour.AddContourPoint(Corner(1000, 0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING, 50, 0));
            PolyBeam.Contour.AddContourPoint(Corner(1000, 1000, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            PolyBeam.Position.Rotation = Position.RotationEnum.BELOW;
            Insert(PolyBeam);

            Plate = new ContourPlate { Name = "PLATE", Class = "5" };
            Plate.Profile.ProfileString = "PL20";
            // The corners form a 2000 by 1500 rectangle; only the second corner has a line
            // chamfer, X 20 and Y 30.
            Plate.AddContourPoint(Corner(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            Plate.AddContourPoint(Corner(2000, 0, Chamfer.ChamferTypeEnum.CHAMFER_LINE, 20, 30));
            Plate.AddContourPoint(Corner(2000, 1500, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            Plate.AddContourPoint(Corner(0, 1500, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            Plate.Position.Plane = Position.PlaneEnum.RIGHT;
            Plate.Position.Rotation = Position.RotationEnum.TOP;
            Plate.Position.Depth = Position.DepthEnum.FRONT;
            Plate.Position.DepthOffset = 7;
            Insert(Plate);

            // Both planes are perpendicular to the beam's X axis. The fitting is 100 from the end
            // at 6000, and the cut plane is 100 from the start. Their axes are given in opposite
            // order, so the normals are (1,0,0) and (-1,0,0).
            Insert(new Fitting { Father = Beam, Plane = new Plane { Origin = new Point(5900, 0, 0), AxisX = new Vector(0, 1, 0), AxisY = new Vector(0, 0, 1) } });
            Insert(new CutPlane { Father = Beam, Plane = new Plane { Origin = new Point(100, 0, 0), AxisX = new Vector(0, 0, 1), AxisY = new Vector(0, 1, 0) } });

            // The import gives an operative part these numbering and attributes, as Tekla does.
            Cutter = new Beam { Name = "CUTPART", Class = "999999", StartPoint = new Point(500, 500, -50), EndPoint = new Point(900, 500, -50) };
            Cutter.Profile.ProfileString = "D100";
            Cutter.Material.MaterialString = "ANTIMATERIAL";
            Cutter.PartNumber.Prefix = "0";
            // Cutter is never passed to Insert, so it gets no phase and only this one user
            // property from this class.
            Cutter.SetUserProperty("CUT NOTE", "hole");
            // The cut belongs to the plate, not to the beam.
            BooleanPart booleanPart = new BooleanPart { Father = Plate, Type = BooleanPart.BooleanTypeEnum.BOOLEAN_CUT };
            booleanPart.SetOperativePart(Cutter);
            Insert(booleanPart);

            BoltArray array = new BoltArray();
            // Sizes differ per group (20, 16, 24), so each group can be told apart.
            Bolt(array, 20);
            // The polybeam is bolted as a third part, besides the beam and plate set in Bolt.
            array.OtherPartsToBolt.Add(PolyBeam);
            // Two X distances and one Y distance.
            array.AddBoltDistX(50);
            array.AddBoltDistX(70);
            array.AddBoltDistY(80);
            Insert(array);
            BoltXYList list = new BoltXYList();
            Bolt(list, 16);
            list.AddBoltDistX(0);
            list.AddBoltDistY(35.5);
            Insert(list);
            BoltCircle circle = new BoltCircle { NumberOfBolts = 6, Diameter = 120 };
            Bolt(circle, 24);
            Insert(circle);

            // WeldBetween sets neither FinishAbove nor ProcessType, so these two values belong to
            // this weld alone.
            Weld weld = new Weld { Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y };
            WeldBetween(weld);
            weld.FinishAbove = BaseWeld.WeldFinishEnum.WELD_FINISH_SMOOTH_TRANSITION;
            weld.ProcessType = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_EGW;
            Insert(weld);
            PolygonWeld polygonWeld = new PolygonWeld();
            WeldBetween(polygonWeld);
            polygonWeld.Polygon.Points.Add(new Point(0, 0, 0));
            // The second point's Z of 0.25 keeps a fraction in the polygon.
            polygonWeld.Polygon.Points.Add(new Point(100, 0, 0.25));
            Insert(polygonWeld);

            // The father plate has the boolean cut above, so CutByFatherBooleans has a cut to
            // apply.
            SurfaceTreatment surface = new SurfaceTreatment
            {
                Father = Plate, Name = "SURFACE", Type = SurfaceTreatment.SurfaceTypeEnum.TILE_SURFACE, TypeName = "TILE",
                Thickness = 2.5, Class = "6", Color = SurfaceTreatment.SurfaceColorEnum.GREEN, CutByFatherBooleans = true,
                StartPoint = new Point(0, 0, 0), EndPoint = new Point(2000, 0, 0)
            };
            surface.Material.MaterialString = "TILE1";
            // The three corners match the plate's first three corners, giving a triangle over half
            // of it.
            surface.Polygon.AddContourPoint(Corner(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            surface.Polygon.AddContourPoint(Corner(2000, 0, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            surface.Polygon.AddContourPoint(Corner(2000, 1500, Chamfer.ChamferTypeEnum.CHAMFER_NONE, 0, 0));
            Insert(surface);

            // A grid's coordinates are local to the work plane it is inserted on.
            WorkPlaneHandler workPlane = new Model().GetWorkPlaneHandler();
            // With the origin at (1000, 2000, 0), the grid's X lines "0 4000" lie at global X 1000
            // and 5000, and its Y lines "0 6000" lie at global Y 2000 and 8000.
            workPlane.SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem { Origin = new Point(1000, 2000, 0) }));
            Insert(new Grid
            {
                Name = "GRID A", IsMagnetic = true, CoordinateX = "0 4000", CoordinateY = "0 6000", CoordinateZ = "0 3000",
                LabelX = "A B", LabelY = "1 2", LabelZ = "+0 +3000", ExtensionLeftX = 100, ExtensionRightX = 200,
                ExtensionLeftY = 300, ExtensionRightY = 400, ExtensionLeftZ = 450, ExtensionRightZ = 500
            });
            // Restores the global plane, so later model work in the same process is not shifted by
            // (1000, 2000, 0).
            workPlane.SetCurrentTransformationPlane(new TransformationPlane());
        }

        /// <summary>
        /// Every corner lies at Z 0; a chamfer is attached even when its type is CHAMFER_NONE.
        /// </summary>
        static ContourPoint Corner(double x, double y, Chamfer.ChamferTypeEnum type, double chamferX, double chamferY)
        {
            return new ContourPoint(new Point(x, y, 0), new Chamfer { Type = type, X = chamferX, Y = chamferY });
        }

        /// <summary>
        /// Gives every bolt group the same settings. It depends on Beam and Plate being assigned
        /// first. Its positions run 200 along X, from (100,0,0) to (300,0,0).
        /// </summary>
        void Bolt(BoltGroup bolt, double size)
        {
            bolt.PartToBoltTo = Beam;
            bolt.PartToBeBolted = Plate;
            bolt.BoltSize = size;
            bolt.BoltStandard = "7990";
            bolt.BoltType = BoltGroup.BoltTypeEnum.BOLT_TYPE_WORKSHOP;
            bolt.CutLength = 60;
            bolt.ExtraLength = 5;
            bolt.Bolt = true;
            bolt.Tolerance = 2;
            bolt.HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
            bolt.SlottedHoleX = 10;
            bolt.RotateSlots = BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_PARALLEL;
            bolt.Position.Rotation = Position.RotationEnum.BACK;
            bolt.EndPointOffset.Dy = 15;
            bolt.FirstPosition = new Point(100, 0, 0);
            bolt.SecondPosition = new Point(300, 0, 0);
            bolt.Nut1 = true;
            bolt.Washer3 = true;
            bolt.Hole5 = true;
        }

        /// <summary>
        /// Fills most of the above side and only some of the below side, so both sides carry their
        /// own values. Every weld joins Beam as main object to Plate as secondary object.
        /// </summary>
        void WeldBetween(BaseWeld weld)
        {
            weld.MainObject = Beam;
            weld.SecondaryObject = Plate;
            weld.PrefixAboveLine = "A";
            weld.SizeAbove = 6;
            weld.TypeAbove = BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_BACKING;
            weld.AngleAbove = 45;
            weld.ContourAbove = BaseWeld.WeldContourEnum.WELD_CONTOUR_CONVEX;
            weld.IncrementAmountAbove = 2;
            weld.PitchAbove = 150;
            weld.SizeBelow = 4;
            weld.FinishBelow = BaseWeld.WeldFinishEnum.WELD_FINISH_GRIND;
            weld.IncrementAmountBelow = 3;
            weld.LengthBelow = 80;
            weld.ShopWeld = true;
            weld.Placement = BaseWeld.WeldPlacementTypeEnum.PLACEMENT_SECONDARY;
            weld.Preparation = BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN;
            weld.NDTInspection = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C;
            weld.ElectrodeClassification = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E70XX;
            weld.ElectrodeStrength = 480;
            weld.ReferenceText = "REF";
        }

        /// <summary>
        /// Phase and user properties are set after Insert, and Modify follows them. For example,
        /// USER FIELD 1 gets the runtime type name, such as "BoltArray" for the array, so each
        /// object's value differs.
        /// </summary>
        static void Insert(ModelObject modelObject)
        {
            modelObject.Insert();
            modelObject.SetPhase(new Phase { PhaseName = "Phase 2", PhaseNumber = 2, PhaseComment = "second" });
            modelObject.SetUserProperty("USER FIELD 1", modelObject.GetType().Name);
            modelObject.SetUserProperty("CODE", "X1");
            modelObject.Modify();
        }
    }
}
