/*
 * Rebuilds Tekla model objects from text records. Each method takes a dictionary of dotted keys,
 * such as "Attributes.Profile" or "Position.Plane.Place", mapped to string values, and writes the
 * parsed values onto a part, bolt group, weld, plate position or coordinate-system objects that
 * the caller passes in. AttributesBolt and AttributesWeld call the smaller helpers (Position,
 * PointOffset, InsertionTwoPoints) and resolve connected parts through GetModelObject, which looks
 * up objects already in the model through the IDmatch map, so referenced parts must be imported
 * before the bolts and welds that use them. Enumerated values are read by name through private
 * switch helpers that fall back to a default for any unrecognised text. Phase may insert a phase
 * and UserAttributes calls Modify; the other methods only set properties in memory and leave
 * inserting to the caller, and any required key missing from the dictionary makes the indexer
 * throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace ExportImport
{
    /// <summary>
    /// Every member is static, so callers use the class without creating an instance; the only
    /// state is the ImportUDA switch.
    /// </summary>
    class x_ImportBase
    {
        /// <summary>
        /// Process-wide switch read by UserAttributes: while false, which is the initial value,
        /// user-defined attributes in a record are ignored. Being static, setting it affects every
        /// later import in the same process until it is reset.
        /// </summary>
        public static bool ImportUDA = false;

        /// <summary>
        /// Copies part and assembly numbering prefixes and start numbers. The start numbers go
        /// through Convert.ToInt32, so a non-integer string such as "1.5" throws FormatException,
        /// while a null value gives 0.
        /// </summary>
        public static void Numbering(Part part, Dictionary<string, string> dictionary)
        {
            part.PartNumber.Prefix = dictionary["Numbering.PartPrefix"];
            part.PartNumber.StartNumber = Convert.ToInt32(dictionary["Numbering.PartStartNumber"]);

            part.AssemblyNumber.Prefix = dictionary["Numbering.AssemblyPrefix"];
            part.AssemblyNumber.StartNumber = Convert.ToInt32(dictionary["Numbering.AssemblyStartNumber"]);
        }

        /// <summary>
        /// Sets the basic part attributes from four required keys; material is set by
        /// AttributesMaterial, which the caller has to invoke separately.
        /// </summary>
        public static void AttributesPart(Part part, Dictionary<string, string> dictionary)
        {
            part.Name = dictionary["Attributes.Name"];
            // The profile text is assigned whole through ProfileString and is passed through
            // unparsed here.
            part.Profile.ProfileString = dictionary["Attributes.Profile"];
            part.Finish = dictionary["Attributes.Finish"];
            part.Class = dictionary["Attributes.Class"];
        }

        /// <summary>
        /// Sets only the material string, which is also assigned unparsed.
        /// </summary>
        public static void AttributesMaterial (Part part, Dictionary<string, string> dictionary)
        {
            part.Material.MaterialString = dictionary["Attributes.Material"];
        }

        /// <summary>
        /// Fills an existing Position object in place and returns nothing, so the caller passes the
        /// object owned by the part or bolt group, as AttributesBolt does with bolt.Position. Each
        /// Place key is turned into an enum by the helpers below and each Offset key into a double.
        /// </summary>
        public static void Position(Position position, Dictionary<string, string> dictionary)
        {
            // Example: "LEFT" gives PlaneEnum.LEFT, while "left" or an empty string falls to the
            // default MIDDLE because the switch is case-sensitive.
            position.Plane = PositionPlane(dictionary["Position.Plane.Place"]);
            position.PlaneOffset = x_Utils.ToDouble(dictionary["Position.Plane.Offset"]);
            position.Rotation = PositionRotation(dictionary["Position.Rotation.Place"]);
            position.RotationOffset = x_Utils.ToDouble(dictionary["Position.Rotation.Offset"]);
            position.Depth = PositionDepth(dictionary["Position.Depth.Place"]);
            position.DepthOffset = x_Utils.ToDouble(dictionary["Position.Depth.Offset"]);
        }

        /// <summary>
        /// Contour plates take only the depth setting from the record; any plane and rotation keys
        /// are not read here.
        /// </summary>
        public static void PositionPlate(ContourPlate plate, Dictionary<string, string> dictionary)
        {
            plate.Position.Depth = PositionDepth(dictionary["Position.Depth.Place"]);
            plate.Position.DepthOffset = x_Utils.ToDouble(dictionary["Position.Depth.Offset"]);
        }

        /// <summary>
        /// Both offsets are filled in place from six required keys; begin and end are separate
        /// objects, for example a bolt group's StartPointOffset and EndPointOffset.
        /// </summary>
        public static void PointOffset(Offset begin, Offset end, Dictionary<string, string> dictionary)
        {
            begin.Dx = x_Utils.ToDouble(dictionary["Offset.Begin.Dx"]);
            begin.Dy = x_Utils.ToDouble(dictionary["Offset.Begin.Dy"]);
            begin.Dz = x_Utils.ToDouble(dictionary["Offset.Begin.Dz"]);
            end.Dx = x_Utils.ToDouble(dictionary["Offset.End.Dx"]);
            end.Dy = x_Utils.ToDouble(dictionary["Offset.End.Dy"]);
            end.Dz = x_Utils.ToDouble(dictionary["Offset.End.Dz"]);
        }

        /// <summary>
        /// Reads the four deforming values as doubles; all four keys must be present even when the
        /// values are zero.
        /// </summary>
        public static void DeformingData(Part part, Dictionary<string, string> dictionary)
        {
            part.DeformingData.Angle = x_Utils.ToDouble(dictionary["DeformingData.Angle"]);
            part.DeformingData.Angle2 = x_Utils.ToDouble(dictionary["DeformingData.Angle2"]);
            part.DeformingData.Cambering = x_Utils.ToDouble(dictionary["DeformingData.Cambering"]);
            part.DeformingData.Shortening = x_Utils.ToDouble(dictionary["DeformingData.Shortening"]);
        }

        /// <summary>
        /// Parses "StartEndPoints", stored as two space-separated triples joined by a slash, into
        /// the given begin and end points in place. Example: "0 0 0/6000 0 0" splits into "0 0 0"
        /// and "6000 0 0", giving begin (0,0,0) and end (6000,0,0).
        /// </summary>
        public static void InsertionTwoPoints(Point begin, Point end, Dictionary<string, string> dictionary)
        {
            // RemoveEmptyEntries lets repeated slashes or spaces pass without producing empty
            // tokens. Fewer than two segments, or fewer than three numbers in either segment, make
            // the indexing below throw IndexOutOfRangeException.
            string[] pointsBE = dictionary["StartEndPoints"].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string[] points_B = pointsBE[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] points_E = pointsBE[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Tokens beyond the third in each segment are ignored.
            begin.X = x_Utils.ToDouble(points_B[0]);
            begin.Y = x_Utils.ToDouble(points_B[1]);
            begin.Z = x_Utils.ToDouble(points_B[2]);

            end.X = x_Utils.ToDouble(points_E[0]);
            end.Y = x_Utils.ToDouble(points_E[1]);
            end.Z = x_Utils.ToDouble(points_E[2]);
        }

        /// <summary>
        /// Builds a new list of contour points from two parallel slash-separated lists:
        /// "Contour.Points" holds "x y z" for each point, and "Contour.Chamfers" holds "type x y
        /// dz1 dz2" for the point at the same index. Example: points "0 0 0/500 0 0" with chamfers
        /// "CHAMFER_NONE 0 0 0 0/CHAMFER_LINE 20 20 0 0" yield two points, the second with a line
        /// chamfer whose X and Y are 20.
        /// </summary>
        public static List<ContourPoint> Contour(Dictionary<string, string> dictionary)
        {
            List<ContourPoint> contour = new List<ContourPoint>();

            string[] points = dictionary["Contour.Points"].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string[] chamfers = dictionary["Contour.Chamfers"].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            // The point count drives the loop, so the chamfer list needs at least as many segments
            // as the point list; extra chamfer segments are never read.
            for (int x = 0; x < points.Length; x++)
            {
                string[] xyz = points[x].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string[] xyzC = chamfers[x].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Both strings are split before this check, so a whitespace-only segment in either
                // list drops that index for both lists and keeps the remaining entries aligned by
                // position.
                if (xyz.Length == 0 || xyzC.Length == 0) continue;

                // Each ContourPoint gets a fresh Point and Chamfer, so no two list entries share
                // the same objects.
                ContourPoint cp = new ContourPoint(new Point(), new Chamfer());
                cp.X = x_Utils.ToDouble(xyz[0]);
                cp.Y = x_Utils.ToDouble(xyz[1]);
                cp.Z = x_Utils.ToDouble(xyz[2]);

                // An unknown chamfer type name falls back to CHAMFER_NONE, but the four numbers
                // after it are still required, since indexes 1 to 4 are read unconditionally.
                cp.Chamfer.Type = Chamfer(xyzC[0]);
                cp.Chamfer.X = x_Utils.ToDouble(xyzC[1]);
                cp.Chamfer.Y = x_Utils.ToDouble(xyzC[2]);
                cp.Chamfer.DZ1 = x_Utils.ToDouble(xyzC[3]);
                cp.Chamfer.DZ2 = x_Utils.ToDouble(xyzC[4]);

                contour.Add(cp);
            }

            return contour;
        }

        /// <summary>
        /// Fills an origin point and two axis vectors in place from three space-separated triples,
        /// for example origin "0 0 0", AxisX "1 0 0" and AxisY "0 1 0". The vectors are assigned as
        /// given, with no normalising and no check that they are perpendicular.
        /// </summary>
        public static void CoordSys(Point origin, Vector axisX, Vector axisY, Dictionary<string, string> dictionary)
        {
            string[] o = dictionary["CoordinateSystem.Origin"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] x = dictionary["CoordinateSystem.AxisX"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] y = dictionary["CoordinateSystem.AxisY"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            origin.X = x_Utils.ToDouble(o[0]);
            origin.Y = x_Utils.ToDouble(o[1]);
            origin.Z = x_Utils.ToDouble(o[2]);

            axisX.X = x_Utils.ToDouble(x[0]);
            axisX.Y = x_Utils.ToDouble(x[1]);
            axisX.Z = x_Utils.ToDouble(x[2]);

            axisY.X = x_Utils.ToDouble(y[0]);
            axisY.Y = x_Utils.ToDouble(y[1]);
            axisY.Z = x_Utils.ToDouble(y[2]);
        }

        /// <summary>
        /// Applies a full bolt-group record in this order: size, standard and type; hole settings;
        /// position and point offsets; nut, washer and hole flags; the two insertion points; and
        /// finally the connected parts. The boolean keys go through Convert.ToBoolean, which
        /// accepts only "True" or "False" in any case and throws FormatException on anything else,
        /// such as "1".
        /// </summary>
        public static void AttributesBolt(BoltGroup bolt, Dictionary<string, string> dictionary, Model model, Dictionary<int, int> IDmatch)
        {
            bolt.BoltSize = x_Utils.ToDouble(dictionary["Attributes.Size"]);
            bolt.BoltStandard = dictionary["Attributes.Standard"];
            bolt.BoltType = BoltType(dictionary["Attributes.Type"]);
            bolt.ConnectAssemblies = Convert.ToBoolean(dictionary["Attributes.ConnectAssemblies"]);
            bolt.CutLength = x_Utils.ToDouble(dictionary["Attributes.CutLength"]);
            bolt.ExtraLength = x_Utils.ToDouble(dictionary["Attributes.ExtraLength"]);
            bolt.Length = x_Utils.ToDouble(dictionary["Attributes.Length"]);
            bolt.Bolt = Convert.ToBoolean(dictionary["Attributes.Bolt"]);

            bolt.Tolerance = x_Utils.ToDouble(dictionary["Hole.Tolerance"]);
            bolt.HoleType = BoltHoleType(dictionary["Hole.HoleType"]);
            bolt.SlottedHoleX = x_Utils.ToDouble(dictionary["Hole.SlottedHoleX"]);
            bolt.SlottedHoleY = x_Utils.ToDouble(dictionary["Hole.SlottedHoleY"]);
            bolt.RotateSlots = BoltRotateSlots(dictionary["Hole.RotateSlots"]);

            // These shared helpers read the same dictionary, so a bolt record must also carry
            // every Position.* and Offset.* key they read.
            Position(bolt.Position, dictionary);
            PointOffset(bolt.StartPointOffset, bolt.EndPointOffset, dictionary);

            bolt.Nut1 = Convert.ToBoolean(dictionary["Structure.Nut1"]);
            bolt.Nut2 = Convert.ToBoolean(dictionary["Structure.Nut2"]);
            bolt.Washer1 = Convert.ToBoolean(dictionary["Structure.Washer1"]);
            bolt.Washer2 = Convert.ToBoolean(dictionary["Structure.Washer2"]);
            bolt.Washer3 = Convert.ToBoolean(dictionary["Structure.Washer3"]);

            bolt.Hole1 = Convert.ToBoolean(dictionary["Structure.Hole1"]);
            bolt.Hole2 = Convert.ToBoolean(dictionary["Structure.Hole2"]);
            bolt.Hole3 = Convert.ToBoolean(dictionary["Structure.Hole3"]);
            bolt.Hole4 = Convert.ToBoolean(dictionary["Structure.Hole4"]);
            bolt.Hole5 = Convert.ToBoolean(dictionary["Structure.Hole5"]);

            // FirstPosition and SecondPosition are filled in place from the "StartEndPoints" key.
            InsertionTwoPoints(bolt.FirstPosition, bolt.SecondPosition, dictionary);

            // ConnectedParts lists stored ids separated by spaces. For "12 15 20", the part mapped
            // from 12 becomes PartToBoltTo, 15 becomes PartToBeBolted, and 20 is added to
            // OtherPartsToBolt; an empty string leaves all three untouched.
            string[] parts = dictionary["ConnectedParts"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // GetModelObject returns null for an id absent from IDmatch, and the as-cast gives
            // null for an object that is not a Part, so these properties can end up null.
            if (parts.Length != 0) bolt.PartToBoltTo = GetModelObject(parts[0], model, IDmatch) as Part;
            if (parts.Length > 1) bolt.PartToBeBolted = GetModelObject(parts[1], model, IDmatch) as Part;
            // Every id from the third onward is appended in record order, null results included.
            for (int x = 2; x < parts.Length; x++)
            {
                bolt.OtherPartsToBolt.Add(GetModelObject(parts[x], model, IDmatch) as Part);
            }
        }

        /// <summary>
        /// Applies a weld record to the given weld: connected parts first, then the above-line and
        /// below-line symbol settings, the general attributes and the information fields. Only the
        /// first two ids in ConnectedParts are used: the first becomes MainObject and the second
        /// SecondaryObject. Any further ids are ignored, and an unmapped id or non-Part object
        /// yields null, as in AttributesBolt.
        /// </summary>
        public static void AttributesWeld(BaseWeld weld, Dictionary<string, string> dictionary, Model model, Dictionary<int, int> IDmatch)
        {
            string[] parts = dictionary["ConnectedParts"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 0) weld.MainObject = GetModelObject(parts[0], model, IDmatch) as Part;
            if (parts.Length > 1) weld.SecondaryObject = GetModelObject(parts[1], model, IDmatch) as Part;

            weld.PrefixAboveLine = dictionary["AboveLine.Prefix"];
            weld.SizeAbove = x_Utils.ToDouble(dictionary["AboveLine.Size"]);
            // Type, contour and finish go through the name helpers below, so unknown text there
            // falls back to a default rather than raising an error.
            weld.TypeAbove = WeldType(dictionary["AboveLine.Type"]);
            weld.AngleAbove = x_Utils.ToDouble(dictionary["AboveLine.Angle"]);
            weld.ContourAbove = WeldContour(dictionary["AboveLine.Contour"]);
            weld.FinishAbove = WeldFinish(dictionary["AboveLine.Finish"]);
            weld.RootFaceAbove = x_Utils.ToDouble(dictionary["AboveLine.RootFace"]);
            weld.EffectiveThroatAbove = x_Utils.ToDouble(dictionary["AboveLine.EffectiveThroat"]);
            weld.RootOpeningAbove = x_Utils.ToDouble(dictionary["AboveLine.RootOpening"]);
            weld.LengthAbove = x_Utils.ToDouble(dictionary["AboveLine.Length"]);
            weld.PitchAbove = x_Utils.ToDouble(dictionary["AboveLine.Pitch"]);

            weld.PrefixBelowLine = dictionary["BelowLine.Prefix"];
            weld.SizeBelow = x_Utils.ToDouble(dictionary["BelowLine.Size"]);
            weld.TypeBelow = WeldType(dictionary["BelowLine.Type"]);
            weld.AngleBelow = x_Utils.ToDouble(dictionary["BelowLine.Angle"]);
            weld.ContourBelow = WeldContour(dictionary["BelowLine.Contour"]);
            weld.FinishBelow = WeldFinish(dictionary["BelowLine.Finish"]);
            weld.RootFaceBelow = x_Utils.ToDouble(dictionary["BelowLine.RootFace"]);
            weld.EffectiveThroatBelow = x_Utils.ToDouble(dictionary["BelowLine.EffectiveThroat"]);
            weld.RootOpeningBelow = x_Utils.ToDouble(dictionary["BelowLine.RootOpening"]);
            // IncrementAmountBelow is read with Convert.ToInt32, so a decimal string here throws
            // FormatException.
            weld.IncrementAmountBelow = Convert.ToInt32(dictionary["BelowLine.IncrementAmount"]);
            weld.LengthBelow = x_Utils.ToDouble(dictionary["BelowLine.Length"]);
            weld.PitchBelow = x_Utils.ToDouble(dictionary["BelowLine.Pitch"]);

            weld.AroundWeld = Convert.ToBoolean(dictionary["Attributes.AroundWeld"]);
            weld.ShopWeld = Convert.ToBoolean(dictionary["Attributes.ShopWeld"]);
            weld.ConnectAssemblies = Convert.ToBoolean(dictionary["Attributes.ConnectAssemblies"]);
            weld.Placement = WeldPlacement(dictionary["Attributes.Placement"]);
            weld.Preparation = WeldPreparation(dictionary["Attributes.Preparation"]);

            weld.NDTInspection = WeldNDTInspection(dictionary["Information.NDTInspection"]);
            weld.ElectrodeClassification = WeldElectrodeClassification(dictionary["Information.ElectrodeClassification"]);
            weld.ElectrodeStrength = x_Utils.ToDouble(dictionary["Information.ElectrodeStrength"]);
            weld.ElectrodeCoefficient = x_Utils.ToDouble(dictionary["Information.ElectrodeCoefficient"]);
            weld.ProcessType = WeldProcessType(dictionary["Information.ProcessType"]);
            weld.ReferenceText = dictionary["Information.ReferenceText"];
        }

        /// <summary>
        /// Returns without changes when the record has no "Phase.Name" key. Once that key exists,
        /// "Phase.Number" and "Phase.Comment" are required, and their absence throws.
        /// </summary>
        public static void Phase(ModelObject modObj, Dictionary<string, string> dictionary)
        {
            if (!dictionary.ContainsKey("Phase.Name")) return;

            Phase phase = new Phase();
            phase.PhaseName = dictionary["Phase.Name"];
            // A non-integer number string throws FormatException before any model call is made.
            phase.PhaseNumber = Convert.ToInt32(dictionary["Phase.Number"]);
            phase.PhaseComment = dictionary["Phase.Comment"];
            // The phase is assigned only once the model holds it, because an uninserted phase has
            // no model identity to link to; objects share a phase, so an existing one is selected.
            if (phase.Select() || phase.Insert()) modObj.SetPhase(phase);
        }

        /// <summary>
        /// Copies every "UserDefinedAttributes.&lt;name&gt;" entry onto the object as a user
        /// property and skips all other keys. Example: the entry "UserDefinedAttributes.comment" =
        /// "abc" leads to SetUserProperty("comment", "abc").
        /// </summary>
        public static void UserAttributes(ModelObject modObj, Dictionary<string, string> dictionary)
        {
            if (!ImportUDA) return;
            bool mod = false;
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                // Only the first two dot-separated parts of the key are used, so
                // "UserDefinedAttributes.a.b" sets property "a". The value is looked up again
                // through item.Key, which gives the same string as item.Value.
                string[] names = item.Key.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                // Every value is passed as a string, so the string overload of SetUserProperty is
                // used. OR-ing the results keeps mod true once any call has reported success.
                if (names[0] == "UserDefinedAttributes") mod |= modObj.SetUserProperty(names[1], dictionary[item.Key]);
            }
            // Modify is called only when some SetUserProperty succeeded, so a run with no attribute
            // set does not trigger a save.
            if (mod) modObj.Modify();
        }

        /// <summary>
        /// Turns an id from the record into an object of the current model: IDmatch maps record ids
        /// to model ids, and the mapped value is looked up with SelectModelObject. Example: with
        /// IDmatch {12 → 3401}, "12" selects the object with identifier 3401, while "13" returns
        /// null without querying the model.
        /// </summary>
        public static ModelObject GetModelObject(string id, Model model, Dictionary<int, int> IDmatch)
        {
            // A non-numeric id throws FormatException before the map is consulted.
            int id_int = Convert.ToInt32(id);
            if (!IDmatch.ContainsKey(id_int)) return null;
            // SelectModelObject needs only an Identifier built from the mapped int, and the call
            // returns whatever object the model holds for that id.
            Identifier identifier = new Identifier(IDmatch[id_int]);
            return model.SelectModelObject(identifier);
        }

        /// <summary>
        /// Converts a stored plane name to PlaneEnum. The comparison is exact and case-sensitive,
        /// and any other text, null included, maps to MIDDLE; placing the default label first in
        /// the switch has no effect on matching.
        /// </summary>
        static Position.PlaneEnum PositionPlane(string val)
        {
            switch (val)
            {
                default: return Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                case "LEFT": return Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                case "MIDDLE": return Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                case "RIGHT": return Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
            }
        }

        /// <summary>
        /// Rotation names map one to one to enum members; any unmatched value becomes FRONT.
        /// </summary>
        static Position.RotationEnum PositionRotation(string val)
        {
            switch (val)
            {
                default: return Tekla.Structures.Model.Position.RotationEnum.FRONT;
                case "BACK": return Tekla.Structures.Model.Position.RotationEnum.BACK;
                case "BELOW": return Tekla.Structures.Model.Position.RotationEnum.BELOW;
                case "FRONT": return Tekla.Structures.Model.Position.RotationEnum.FRONT;
                case "TOP": return Tekla.Structures.Model.Position.RotationEnum.TOP;
            }
        }

        /// <summary>
        /// Depth names map one to one; any unmatched value becomes FRONT, the same result as an
        /// explicit "FRONT".
        /// </summary>
        static Position.DepthEnum PositionDepth(string val)
        {
            switch (val)
            {
                default: return Tekla.Structures.Model.Position.DepthEnum.FRONT;
                case "BEHIND": return Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                case "FRONT": return Tekla.Structures.Model.Position.DepthEnum.FRONT;
                case "MIDDLE": return Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            }
        }

        /// <summary>
        /// Chamfer type names equal the enum member names. Unmatched text yields CHAMFER_NONE, so a
        /// contour point with a misspelt type is created without a chamfer instead of failing.
        /// </summary>
        static Chamfer.ChamferTypeEnum Chamfer(string val)
        {
            switch (val)
            {
                default: return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_NONE;
                case "CHAMFER_ARC": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ARC;
                case "CHAMFER_ARC_POINT": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT;
                case "CHAMFER_LINE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_LINE;
                case "CHAMFER_LINE_AND_ARC": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_LINE_AND_ARC;
                case "CHAMFER_NONE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_NONE;
                case "CHAMFER_ROUNDING": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING;
                case "CHAMFER_SQUARE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_SQUARE;
                case "CHAMFER_SQUARE_PARALLEL": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_SQUARE_PARALLEL;
            }
        }

        /// <summary>
        /// Only the site and workshop names are recognised; anything else is treated as a site
        /// bolt.
        /// </summary>
        static BoltGroup.BoltTypeEnum BoltType(string val)
        {
            switch (val)
            {
                default: return BoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
                case "BOLT_TYPE_SITE": return BoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
                case "BOLT_TYPE_WORKSHOP": return BoltGroup.BoltTypeEnum.BOLT_TYPE_WORKSHOP;
            }
        }

        /// <summary>
        /// Only the oversized and slotted names are recognised, and any other value, including an
        /// empty one, gives HOLE_TYPE_SLOTTED.
        /// </summary>
        static BoltGroup.BoltHoleTypeEnum BoltHoleType(string val)
        {
            switch (val)
            {
                default: return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
                case "HOLE_TYPE_OVERSIZED": return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
                case "HOLE_TYPE_SLOTTED": return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
            }
        }

        /// <summary>
        /// Unmatched names fall back to ROTATE_SLOTS_EVEN.
        /// </summary>
        static BoltGroup.BoltRotateSlotsEnum BoltRotateSlots(string val)
        {
            switch (val)
            {
                default: return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
                case "ROTATE_SLOTS_EVEN": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
                case "ROTATE_SLOTS_ODD": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_ODD;
                case "ROTATE_SLOTS_PARALLEL": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_PARALLEL;
            }
        }

        /// <summary>
        /// Weld type names equal the enum member names. An empty or unknown name gives
        /// WELD_TYPE_FILLET, so such a record still yields a fillet weld rather than
        /// WELD_TYPE_NONE.
        /// </summary>
        static BaseWeld.WeldTypeEnum WeldType(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
                case "STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT": return BaseWeld.WeldTypeEnum.STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case "STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT": return BaseWeld.WeldTypeEnum.STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT;
                case "WELD_TYPE_BEVEL_BACKING": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_BACKING;
                case "WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case "WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT;
                case "WELD_TYPE_CORNER_FLANGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_CORNER_FLANGE;
                case "WELD_TYPE_EDGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE;
                case "WELD_TYPE_EDGE_FLANGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE_FLANGE;
                case "WELD_TYPE_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
                case "WELD_TYPE_FLARE_BEVEL_GROOVE": return BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_BEVEL_GROOVE;
                case "WELD_TYPE_FLARE_V_GROOVE": return BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_V_GROOVE;
                case "WELD_TYPE_FOLD": return BaseWeld.WeldTypeEnum.WELD_TYPE_FOLD;
                case "WELD_TYPE_INCLINED": return BaseWeld.WeldTypeEnum.WELD_TYPE_INCLINED;
                case "WELD_TYPE_ISO_SURFACING": return BaseWeld.WeldTypeEnum.WELD_TYPE_ISO_SURFACING;
                case "WELD_TYPE_J_GROOVE_J_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT;
                case "WELD_TYPE_MELT_THROUGH": return BaseWeld.WeldTypeEnum.WELD_TYPE_MELT_THROUGH;
                case "WELD_TYPE_NONE": return BaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                case "WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET;
                case "WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET;
                case "WELD_TYPE_PLUG": return BaseWeld.WeldTypeEnum.WELD_TYPE_PLUG;
                case "WELD_TYPE_SEAM": return BaseWeld.WeldTypeEnum.WELD_TYPE_SEAM;
                case "WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE": return BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE;
                case "WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE": return BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE;
                case "WELD_TYPE_SLOT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SLOT;
                case "WELD_TYPE_SPOT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SPOT;
                case "WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT;
                case "WELD_TYPE_U_GROOVE_SINGLE_U_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT;
            }
        }

        /// <summary>
        /// Unmatched contour names give WELD_CONTOUR_NONE, the same result as the explicit NONE
        /// entry.
        /// </summary>
        static BaseWeld.WeldContourEnum WeldContour(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                case "WELD_CONTOUR_CONCAVE": return BaseWeld.WeldContourEnum.WELD_CONTOUR_CONCAVE;
                case "WELD_CONTOUR_CONVEX": return BaseWeld.WeldContourEnum.WELD_CONTOUR_CONVEX;
                case "WELD_CONTOUR_FLUSH": return BaseWeld.WeldContourEnum.WELD_CONTOUR_FLUSH;
                case "WELD_CONTOUR_NONE": return BaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
            }
        }

        /// <summary>
        /// Recognised finish names map to their enum members, and anything not matched returns
        /// WELD_FINISH_NONE.
        /// </summary>
        static BaseWeld.WeldFinishEnum WeldFinish(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                case "WELD_FINISH_CHIP": return BaseWeld.WeldFinishEnum.WELD_FINISH_CHIP;
                case "WELD_FINISH_FINISHED_WELD": return BaseWeld.WeldFinishEnum.WELD_FINISH_FINISHED_WELD;
                case "WELD_FINISH_GRIND": return BaseWeld.WeldFinishEnum.WELD_FINISH_GRIND;
                case "WELD_FINISH_MACHINE": return BaseWeld.WeldFinishEnum.WELD_FINISH_MACHINE;
                case "WELD_FWELD_FINISH_NONEINISH_CHIP": return BaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                case "WELD_FINISH_SMOOTH_TRANSITION": return BaseWeld.WeldFinishEnum.WELD_FINISH_SMOOTH_TRANSITION;
            }
        }

        /// <summary>
        /// Unmatched placement names fall back to PLACEMENT_AUTO.
        /// </summary>
        static BaseWeld.WeldPlacementTypeEnum WeldPlacement(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
                case "PLACEMENT_AUTO": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
                case "PLACEMENT_MAIN": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_MAIN;
                case "PLACEMENT_SECONDARY": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_SECONDARY;
            }
        }

        /// <summary>
        /// Unmatched preparation names fall back to PREPARATION_NONE.
        /// </summary>
        static BaseWeld.WeldPreparationTypeEnum WeldPreparation(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
                case "PREPARATION_AUTO": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_AUTO;
                case "PREPARATION_MAIN": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN;
                case "PREPARATION_NONE": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
                case "PREPARATION_SECONDARY": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_SECONDARY;
            }
        }

        /// <summary>
        /// Inspection classes A to E and NONE are recognised; any other text gives
        /// WELD_NDT_INSPECTION_NONE.
        /// </summary>
        static BaseWeld.WeldNDTInspectionEnum WeldNDTInspection(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
                case "WELD_NDT_INSPECTION_A": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_A;
                case "WELD_NDT_INSPECTION_B": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_B;
                case "WELD_NDT_INSPECTION_C": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C;
                case "WELD_NDT_INSPECTION_D": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_D;
                case "WELD_NDT_INSPECTION_E": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_E;
                case "WELD_NDT_INSPECTION_NONE": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
            }
        }

        /// <summary>
        /// Classification names must match the enum member names exactly; unmatched text yields
        /// WELD_ELECTRODE_CLASSIFICATION_NONE.
        /// </summary>
        static BaseWeld.WeldElectrodeClassificationEnum WeldElectrodeClassification(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
                case "WELD_ELECTRODE_CLASSIFICATION_35": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_35;
                case "WELD_ELECTRODE_CLASSIFICATION_42": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_42;
                case "WELD_ELECTRODE_CLASSIFICATION_50": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_50;
                case "WELD_ELECTRODE_CLASSIFICATION_E60XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E60XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E70XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E70XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E80XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E80XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E90XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E90XX;
                case "WELD_ELECTRODE_CLASSIFICATION_NONE": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
            }
        }

        /// <summary>
        /// Process names map one to one; any unmatched value becomes WELD_PROCESS_NONE.
        /// </summary>
        static BaseWeld.WeldProcessTypeEnum WeldProcessType(string val)
        {
            switch (val)
            {
                default: return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                case "WELD_PROCESS_EGW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_EGW;
                case "WELD_PROCESS_ESW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_ESW;
                case "WELD_PROCESS_FCAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_FCAW;
                case "WELD_PROCESS_GMAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GMAW;
                case "WELD_PROCESS_NONE": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                case "WELD_PROCESS_SAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SAW;
                case "WELD_PROCESS_SMAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SMAW;
            }
        }
    }
}
