using System;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace ExportImport
{
    /// <summary>
    /// Holds only static members, so every caller shares the single ImportUDA flag and nothing
    /// else; the methods keep no state between calls.
    /// </summary>
    class x_ImportBase
    {
        /// <summary>
        /// Static and shared by all callers, and false by default, so UserAttributes does nothing
        /// until other code sets it true; the setting holds for every later call until it is
        /// changed.
        /// </summary>
        public static bool ImportUDA;
        /// <summary>
        /// Requires all four keys; a missing one throws KeyNotFoundException. Convert.ToInt32
        /// throws FormatException on text that is not a whole number, such as "1.5", so a start
        /// number must be stored as an integer.
        /// </summary>
        public static void Numbering(Part part, Dictionary<string, string> dictionary)
        {
            // Prefix text is copied as is; only the start numbers are parsed.
            part.PartNumber.Prefix = dictionary["Numbering.PartPrefix"];
            part.PartNumber.StartNumber = Convert.ToInt32(dictionary["Numbering.PartStartNumber"]);

            part.AssemblyNumber.Prefix = dictionary["Numbering.AssemblyPrefix"];
            part.AssemblyNumber.StartNumber = Convert.ToInt32(dictionary["Numbering.AssemblyStartNumber"]);
        }

        /// <summary>
        /// Copies four strings unchanged, and every key must be present. Material is not set here;
        /// AttributesMaterial sets it, so the caller chooses whether to apply it.
        /// </summary>
        public static void AttributesPart(Part part, Dictionary<string, string> dictionary)
        {
            part.Name = dictionary["Attributes.Name"];
            // The profile is set by its string form; the text is passed on as stored and not
            // checked here.
            part.Profile.ProfileString = dictionary["Attributes.Profile"];
            part.Finish = dictionary["Attributes.Finish"];
            part.Class = dictionary["Attributes.Class"];
        }

        public static void AttributesMaterial(Part part, Dictionary<string, string> dictionary)
        {
            part.Material.MaterialString = dictionary["Attributes.Material"];
        }

        /// <summary>
        /// Writes into the Position object it is given rather than returning a new one, and
        /// AttributesBolt relies on that to fill bolt.Position. Unknown enum text falls back to
        /// MIDDLE for the plane, FRONT for rotation and FRONT for depth.
        /// </summary>
        public static void Position(Position position, Dictionary<string, string> dictionary)
        {
            position.Plane = PositionPlane(dictionary["Position.Plane.Place"]);
            position.PlaneOffset = x_Utils.ToDouble(dictionary["Position.Plane.Offset"]);
            position.Rotation = PositionRotation(dictionary["Position.Rotation.Place"]);
            position.RotationOffset = x_Utils.ToDouble(dictionary["Position.Rotation.Offset"]);
            position.Depth = PositionDepth(dictionary["Position.Depth.Place"]);
            position.DepthOffset = x_Utils.ToDouble(dictionary["Position.Depth.Offset"]);
        }

        /// <summary>
        /// Sets only the depth and its offset; the plate's plane, rotation and their offsets keep
        /// whatever values they already had.
        /// </summary>
        public static void PositionPlate(ContourPlate plate, Dictionary<string, string> dictionary)
        {
            plate.Position.Depth = PositionDepth(dictionary["Position.Depth.Place"]);
            plate.Position.DepthOffset = x_Utils.ToDouble(dictionary["Position.Depth.Offset"]);
        }

        /// <summary>
        /// Fills the two Offset objects in place from six keys; AttributesBolt passes the bolt's
        /// start and end point offsets here.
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
        /// All four values are parsed as doubles, and each key must be present.
        /// </summary>
        public static void DeformingData(Part part, Dictionary<string, string> dictionary)
        {
            part.DeformingData.Angle = x_Utils.ToDouble(dictionary["DeformingData.Angle"]);
            part.DeformingData.Angle2 = x_Utils.ToDouble(dictionary["DeformingData.Angle2"]);
            part.DeformingData.Cambering = x_Utils.ToDouble(dictionary["DeformingData.Cambering"]);
            part.DeformingData.Shortening = x_Utils.ToDouble(dictionary["DeformingData.Shortening"]);
        }

        /// <summary>
        /// Expects "StartEndPoints" as two space-separated triples joined by '/'. Example: "0 0
        /// 0/6000 0 500" sets begin to (0,0,0) and end to (6000,0,500). With fewer than two
        /// segments, or fewer than three numbers in a segment, IndexOutOfRangeException is thrown;
        /// extra segments or numbers are ignored. Both points are filled in place.
        /// </summary>
        public static void InsertionTwoPoints(Point begin, Point end, Dictionary<string, string> dictionary)
        {
            string[] points = dictionary["StartEndPoints"].
                Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            string[] begin_list = points[0].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string[] end_list = points[1].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            begin.X = x_Utils.ToDouble(begin_list[0]);
            begin.Y = x_Utils.ToDouble(begin_list[1]);
            begin.Z = x_Utils.ToDouble(begin_list[2]);
            end.X = x_Utils.ToDouble(end_list[0]);
            end.Y = x_Utils.ToDouble(end_list[1]);
            end.Z = x_Utils.ToDouble(end_list[2]);
          
        }

        /// <summary>
        /// Builds a new list from two '/'-separated strings paired by index. Each point segment
        /// holds "x y z" and each chamfer segment holds "type x y dz1 dz2". Example: points "0 0
        /// 0/100 0 0" with chamfers "CHAMFER_NONE 0 0 0 0/CHAMFER_LINE 10 10 0 0" gives two contour
        /// points, the second with a 10 by 10 line chamfer.
        /// </summary>
        public static List<ContourPoint> Contour(Dictionary<string, string> dictionary)
        {
            List<ContourPoint> poly = new List<ContourPoint>();

            string[] points = dictionary["Contour.Points"].
                   Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            string[] chamfers = dictionary["Contour.Chamfers"].
                Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            
            // The loop runs over the point segments only, so "Contour.Chamfers" must have at least
            // as many segments as "Contour.Points", or chamfers[i] throws
            // IndexOutOfRangeException.
            for (int i = 0; i < points.Length; i++)
            {
                string[] xyz_list = points[i].
                    Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                string[] ch_list = chamfers[i].
                    Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // The '/' split has already dropped empty segments, so a list is empty here only
                // when its segment held nothing but spaces. Such a point is skipped, but its
                // chamfer at the same index is consumed too, which keeps later pairs aligned.
                if (xyz_list.Length != 0 && ch_list.Length != 0)
                {
                    // A new Point and Chamfer are made on each pass, so no two entries in the list
                    // share an object.
                    ContourPoint cp = new ContourPoint(new Point(), new Chamfer());
                    cp.X = x_Utils.ToDouble(xyz_list[0]);
                    cp.Y = x_Utils.ToDouble(xyz_list[1]);
                    cp.Z = x_Utils.ToDouble(xyz_list[2]);
                                       
                    // Unrecognised chamfer text becomes CHAMFER_NONE; the four numbers after it
                    // must still be present, or IndexOutOfRangeException is thrown.
                    cp.Chamfer.Type = Chamfer(ch_list[0]);
                    cp.Chamfer.X = x_Utils.ToDouble(ch_list[1]);
                    cp.Chamfer.Y = x_Utils.ToDouble(ch_list[2]);
                    cp.Chamfer.DZ1 = x_Utils.ToDouble(ch_list[3]);
                    cp.Chamfer.DZ2 = x_Utils.ToDouble(ch_list[4]);
                    poly.Add(cp);
                }
            }
            return poly;
        }

        /// <summary>
        /// Each of the three keys holds one space-separated triple, for example origin "0 0 0", X
        /// axis "1 0 0" and Y axis "0 1 0". The values are written into the Point and Vector passed
        /// in, and any triple with fewer than three numbers throws IndexOutOfRangeException.
        /// </summary>
        public static void CoordSys(Point origin, Vector axisX, Vector axisY, Dictionary<string, string> dictionary)
        {
            string[] origin_list = dictionary["CoordinateSystem.Origin"].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string[] xaxis_list = dictionary["CoordinateSystem.AxisX"].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
 
            string[] yaxis_list = dictionary["CoordinateSystem.AxisY"].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            origin.X = x_Utils.ToDouble(origin_list[0]);
            origin.Y = x_Utils.ToDouble(origin_list[1]);
            origin.Z = x_Utils.ToDouble(origin_list[2]);

            axisX.X = x_Utils.ToDouble(xaxis_list[0]);
            axisX.Y = x_Utils.ToDouble(xaxis_list[1]);
            axisX.Z = x_Utils.ToDouble(xaxis_list[2]);

            axisY.X = x_Utils.ToDouble(yaxis_list[0]);
            axisY.Y = x_Utils.ToDouble(yaxis_list[1]);
            axisY.Z = x_Utils.ToDouble(yaxis_list[2]);
            
        }

        /// <summary>
        /// Sets bolt attributes, hole data, position, offsets, the nut, washer and hole flags, then
        /// the two insertion points, and last the connected parts. The record must therefore also
        /// carry the Position.*, Offset.* and StartEndPoints keys. Parts are found through IDmatch,
        /// so they must be mapped before this runs, or the bolt gets null part references.
        /// </summary>
        public static void AttributesBolt(BoltGroup bolt, Dictionary<string, string> dictionary, 
            Tekla.Structures.Model.Model model, Dictionary<int, int> IDmatch)
        {
            bolt.BoltSize = x_Utils.ToDouble(dictionary["Attributes.Size"]);
            bolt.BoltStandard = dictionary["Attributes.Standard"];
            bolt.BoltType = BoltType(dictionary["Attributes.Type"]);
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
            // FormatException on other text, such as "1".
            bolt.ConnectAssemblies = Convert.ToBoolean(dictionary["Attributes.ConnectAssemblies"]);
            bolt.CutLength = x_Utils.ToDouble(dictionary["Attributes.CutLength"]);
            bolt.ExtraLength = x_Utils.ToDouble(dictionary["Attributes.ExtraLength"]);
            bolt.Length = x_Utils.ToDouble(dictionary["Attributes.Length"]);
            bolt.Bolt = Convert.ToBoolean(dictionary["Attributes.Bolt"]);
            
            // Hole data comes from the "Hole." keys; unknown hole-type text becomes
            // HOLE_TYPE_SLOTTED and unknown rotate-slots text becomes ROTATE_SLOTS_EVEN.
            bolt.Tolerance = x_Utils.ToDouble(dictionary["Hole.Tolerance"]);
            bolt.HoleType = BoltHoleType(dictionary["Hole.HoleType"]);
            bolt.SlottedHoleX = x_Utils.ToDouble(dictionary["Hole.SlottedHoleX"]);
            bolt.SlottedHoleY = x_Utils.ToDouble(dictionary["Hole.SlottedHoleY"]);
            bolt.RotateSlots = BoltRotateSlots(dictionary["Hole.RotateSlots"]);
            // Position and PointOffset read the same dictionary and fill the bolt's own
            // sub-objects in place.
            Position(bolt.Position, dictionary);
            PointOffset(bolt.StartPointOffset, bolt.EndPointOffset, dictionary);

            // Each of these ten flags must be stored as boolean text; one missing key throws
            // KeyNotFoundException before the insertion points or parts are set.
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
            // Fills the bolt's first and second positions in place from "StartEndPoints".
            InsertionTwoPoints(bolt.FirstPosition, bolt.SecondPosition, dictionary);

            // "ConnectedParts" lists listed IDs separated by spaces. Example: "12 15 20" makes 12
            // the part bolted to, 15 the part to be bolted, and 20 an entry in OtherPartsToBolt,
            // each mapped through IDmatch.
            string[] parts = dictionary["ConnectedParts"].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // With an empty list, neither part is assigned and both keep their current values.
            if (parts.Length != 0)    
                bolt.PartToBoltTo = GetModelObject(parts[0], model, IDmatch) as Part;
            if (parts.Length > 1)    
                bolt.PartToBeBolted = GetModelObject(parts[1], model, IDmatch) as Part;

            // Starts at the third ID. An ID missing from IDmatch, or one whose object is not a
            // Part, gives null through "as", and that null is added to the list as it is.
            for (int i=2; i<parts.Length; i++)
            {
                bolt.OtherPartsToBolt.Add(GetModelObject(parts[i], model, IDmatch) as Part);
            }
        }

        /// <summary>
        /// Sets the connected parts first, then the above-line and below-line symbol values, then
        /// the general attributes and information fields. Only the first two IDs in
        /// "ConnectedParts" are used, and any further IDs are ignored.
        /// </summary>
        public static void AttributesWeld(BaseWeld weld, Dictionary<string, string> dictionary,
            Tekla.Structures.Model.Model model, Dictionary<int, int> IDmatch)
        {
            string[] parts = dictionary["ConnectedParts"].
                Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // When "ConnectedParts" is empty, MainObject and SecondaryObject keep their current
            // values; an unmapped ID or a non-Part sets null.
            if (parts.Length != 0)
                weld.MainObject = GetModelObject(parts[0], model, IDmatch) as Part;
            if (parts.Length > 1)
                weld.SecondaryObject = GetModelObject(parts[1], model, IDmatch) as Part;

            // The above-line and below-line blocks read parallel keys, each with its own defaults
            // for unknown enum text: fillet type, no contour, no finish.
            weld.PrefixAboveLine = dictionary["AboveLine.Prefix"];
            weld.SizeAbove = x_Utils.ToDouble(dictionary["AboveLine.Size"]);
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
            // Parsed with Convert.ToInt32, so text with a decimal point throws FormatException,
            // unlike the double-valued keys around it.
            weld.IncrementAmountBelow = Convert.ToInt32(dictionary["BelowLine.IncrementAmount"]);
            weld.LengthBelow = x_Utils.ToDouble(dictionary["BelowLine.Length"]);
            weld.PitchBelow = x_Utils.ToDouble(dictionary["BelowLine.Pitch"]);

            weld.AroundWeld = Convert.ToBoolean(dictionary["Attributes.AroundWeld"]);
            weld.ShopWeld = Convert.ToBoolean(dictionary["Attributes.ShopWeld"]);
            weld.ConnectAssemblies = Convert.ToBoolean(dictionary["Attributes.ConnectAssemblies"]);
            weld.Placement = WeldPlacement(dictionary["Attributes.Placement"]);
            weld.Preparation = WeldPreparation(dictionary["Attributes.Preparation"]);
            // Unknown inspection, electrode and process text fall back to their NONE values.
            weld.NDTInspection = WeldNDTInspection(dictionary["Information.NDTInspection"]);
            weld.ElectrodeClassification = WeldElectrodeClassification(dictionary["Information.ElectrodeClassification"]);
            weld.ElectrodeStrength = x_Utils.ToDouble(dictionary["Information.ElectrodeStrength"]);
            weld.ElectrodeCoefficient = x_Utils.ToDouble(dictionary["Information.ElectrodeCoefficient"]);
            weld.ProcessType = WeldProcessType(dictionary["Information.ProcessType"]);
            weld.ReferenceText = dictionary["Information.ReferenceText"];
        }

        /// <summary>
        /// Writes nothing unless "Phase.Name" is present; once it is, "Phase.Number" and
        /// "Phase.Comment" must also be present and the number must be an integer.
        /// </summary>
        public static void Phase(ModelObject modObj, Dictionary<string, string> dictionary)
        {
            if (!dictionary.ContainsKey("Phase.Name"))
                return;

            Phase phase = new Phase();
            phase.PhaseName = dictionary["Phase.Name"];
            phase.PhaseNumber = Convert.ToInt32(dictionary["Phase.Number"]);
            phase.PhaseComment = dictionary["Phase.Comment"];
            // The model's phase with this number is used, as objects share their phases; one the
            // model lacks is inserted first. If the insert fails, the object keeps its current phase.
            if (phase.Select() || phase.Insert())
                modObj.SetPhase(phase);          
        }

        /// <summary>
        /// Scans every entry for keys whose first dot segment is "UserDefinedAttributes", sets each
        /// matching value on the object, and calls Modify at most once after the loop, so each
        /// object gets a single model update. Other keys are passed over.
        /// </summary>
        public static void UserAttributes(ModelObject modObj, Dictionary<string, string> dictionary)
        {
            // Unless the shared flag is set, the object is left unchanged and no keys are read.
            if (!ImportUDA)
                return;

            bool modified = false;
            foreach (var entry in dictionary)
            {
                // A key with no text before or between its dots leaves keyParts[0] missing, and one
                // with no second segment leaves keyParts[1] missing. Either case throws
                // IndexOutOfRangeException.
                string[] keyParts = entry.Key.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (keyParts[0] == "UserDefinedAttributes")
                {
                    string uda = keyParts[1];
                    // x_Names.Space ("-s-") inside the stored name stands for a space. Example:
                    // "UserDefinedAttributes.MY-s-NOTE" sets the attribute "MY NOTE". Only the
                    // second dot segment is used, so any text after a further dot is lost.
                    uda = uda.Replace(x_Names.Space, " ");
                    // Modify below runs once any matching entry has been set.
                    modified |= modObj.SetUserProperty(uda, dictionary[entry.Key]);
                }
            }
            if (modified)
                modObj.Modify();
        }

        /// <summary>
        /// Maps a listed ID to the current model's ID through IDmatch and selects that object.
        /// Example: with IDmatch {12 → 3456}, "12" selects the object with ID 3456, while "13"
        /// returns null without querying the model. Non-integer ID text throws FormatException from
        /// Convert.ToInt32.
        /// </summary>
        public static ModelObject GetModelObject(string id, Tekla.Structures.Model.Model model, Dictionary<int, int> IDmatch)
        {
            int id_listed = Convert.ToInt32(id);
            // Checking the key first means an unmapped ID gives null instead of a
            // KeyNotFoundException.
            if (!IDmatch.ContainsKey(id_listed))
                return null;

            Identifier idN = new Identifier(IDmatch[id_listed]);
            return model.SelectModelObject(idN);
        }

        #region Convert string to Tekla enum
        /// <summary>
        /// Matching is exact and case-sensitive; any other text, null included, since a switch on a
        /// null string matches no case, returns MIDDLE.
        /// </summary>
        static private Position.PlaneEnum PositionPlane(string val)
        {
            switch (val)
            {
                case "LEFT": return Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                case "MIDDLE": return Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                case "RIGHT": return Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
            }
            return Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
        }

        /// <summary>
        /// Text matching none of the four names, such as "top" in lower case, returns FRONT.
        /// </summary>
        static private Position.RotationEnum PositionRotation(string val)
        {
            switch (val)
            {
                case "BACK": return Tekla.Structures.Model.Position.RotationEnum.BACK;
                case "BELOW": return Tekla.Structures.Model.Position.RotationEnum.BELOW;
                case "FRONT": return Tekla.Structures.Model.Position.RotationEnum.FRONT;
                case "TOP": return Tekla.Structures.Model.Position.RotationEnum.TOP;
            }
            return Tekla.Structures.Model.Position.RotationEnum.FRONT;
        }

        /// <summary>
        /// Text matching none of the three names returns FRONT.
        /// </summary>
        static private Position.DepthEnum PositionDepth(string val)
        {
            switch (val)
            {
                case "BEHIND": return Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                case "FRONT": return Tekla.Structures.Model.Position.DepthEnum.FRONT;
                case "MIDDLE": return Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            }
            return Tekla.Structures.Model.Position.DepthEnum.FRONT;
        }

        /// <summary>
        /// Any text that is not one of the eight exact names returns CHAMFER_NONE, so a contour
        /// point with unknown chamfer text is left unchamfered.
        /// </summary>
        static private Chamfer.ChamferTypeEnum Chamfer(string val)
        {
            switch (val)
            {
                case "CHAMFER_ARC": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ARC;
                case "CHAMFER_ARC_POINT": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT;
                case "CHAMFER_LINE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_LINE;
                case "CHAMFER_LINE_AND_ARC": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_LINE_AND_ARC;
                case "CHAMFER_NONE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_NONE;
                case "CHAMFER_ROUNDING": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING;
                case "CHAMFER_SQUARE": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_SQUARE;
                case "CHAMFER_SQUARE_PARALLEL": return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_SQUARE_PARALLEL;
            }
            return Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_NONE;
        }

        /// <summary>
        /// Only the two exact names are recognised; anything else gives BOLT_TYPE_SITE.
        /// </summary>
        static private BoltGroup.BoltTypeEnum BoltType(string val)
        {
            switch (val)
            {
                case "BOLT_TYPE_SITE": return BoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
                case "BOLT_TYPE_WORKSHOP": return BoltGroup.BoltTypeEnum.BOLT_TYPE_WORKSHOP;
            }
            return BoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
        }

        /// <summary>
        /// Only these two names are matched; any other text, including an empty string, returns
        /// HOLE_TYPE_SLOTTED.
        /// </summary>
        static private BoltGroup.BoltHoleTypeEnum BoltHoleType(string val)
        {
            switch (val)
            {
                case "HOLE_TYPE_OVERSIZED": return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
                case "HOLE_TYPE_SLOTTED": return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
            }
            return BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
        }

        /// <summary>
        /// Text outside the three names returns ROTATE_SLOTS_EVEN.
        /// </summary>
        static private BoltGroup.BoltRotateSlotsEnum BoltRotateSlots(string val)
        {
            switch (val)
            {
                case "ROTATE_SLOTS_EVEN": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
                case "ROTATE_SLOTS_ODD": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_ODD;
                case "ROTATE_SLOTS_PARALLEL": return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_PARALLEL;
            }
            return BoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
        }

        /// <summary>
        /// Each case maps the enum's own name to its value; text matching no case returns
        /// WELD_TYPE_FILLET.
        /// </summary>
        private static BaseWeld.WeldTypeEnum WeldType(string val)
        {
            switch (val)
            {
                case "WELD_TYPE_NONE": return BaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                case "WELD_TYPE_EDGE_FLANGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE_FLANGE;
                case "WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT;
                case "WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT;
                case "WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case "WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE": return BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE;
                case "WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE": return BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE;
                case "WELD_TYPE_U_GROOVE_SINGLE_U_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT;
                case "WELD_TYPE_J_GROOVE_J_BUTT": return BaseWeld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT;
                case "WELD_TYPE_BEVEL_BACKING": return BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_BACKING;
                case "WELD_TYPE_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
                case "WELD_TYPE_PLUG": return BaseWeld.WeldTypeEnum.WELD_TYPE_PLUG;
                case "WELD_TYPE_SPOT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SPOT;
                case "WELD_TYPE_SEAM": return BaseWeld.WeldTypeEnum.WELD_TYPE_SEAM;
                case "WELD_TYPE_SLOT": return BaseWeld.WeldTypeEnum.WELD_TYPE_SLOT;
                case "WELD_TYPE_FLARE_BEVEL_GROOVE": return BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_BEVEL_GROOVE;
                case "WELD_TYPE_FLARE_V_GROOVE": return BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_V_GROOVE;
                case "WELD_TYPE_CORNER_FLANGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_CORNER_FLANGE;
                case "WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET;
                case "WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET": return BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET;
                case "WELD_TYPE_MELT_THROUGH": return BaseWeld.WeldTypeEnum.WELD_TYPE_MELT_THROUGH;
                case "STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT": return BaseWeld.WeldTypeEnum.STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT;               
                case "STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT": return BaseWeld.WeldTypeEnum.STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case "WELD_TYPE_EDGE": return BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE;
                case "WELD_TYPE_ISO_SURFACING": return BaseWeld.WeldTypeEnum.WELD_TYPE_ISO_SURFACING;
                case "WELD_TYPE_FOLD": return BaseWeld.WeldTypeEnum.WELD_TYPE_FOLD;
                case "WELD_TYPE_INCLINED": return BaseWeld.WeldTypeEnum.WELD_TYPE_INCLINED;                
            }
            return BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
        }

        /// <summary>
        /// Text outside the four names returns WELD_CONTOUR_NONE.
        /// </summary>
        private static BaseWeld.WeldContourEnum WeldContour(string val)
        {
            switch (val)
            {
                case "WELD_CONTOUR_NONE": return BaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                case "WELD_CONTOUR_FLUSH": return BaseWeld.WeldContourEnum.WELD_CONTOUR_FLUSH;
                case "WELD_CONTOUR_CONVEX": return BaseWeld.WeldContourEnum.WELD_CONTOUR_CONVEX;
                case "WELD_CONTOUR_CONCAVE": return BaseWeld.WeldContourEnum.WELD_CONTOUR_CONCAVE;
            }
            return BaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
        }

        /// <summary>
        /// Text matching no case returns WELD_FINISH_NONE.
        /// </summary>
        private static BaseWeld.WeldFinishEnum WeldFinish(string val)
        {
            switch (val)
            {
                case "WELD_FWELD_FINISH_NONEINISH_CHIP": return BaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                case "WELD_FINISH_GRIND": return BaseWeld.WeldFinishEnum.WELD_FINISH_GRIND;
                case "WELD_FINISH_MACHINE": return BaseWeld.WeldFinishEnum.WELD_FINISH_MACHINE;
                case "WELD_FINISH_CHIP": return BaseWeld.WeldFinishEnum.WELD_FINISH_CHIP;
                case "WELD_FINISH_FINISHED_WELD": return BaseWeld.WeldFinishEnum.WELD_FINISH_FINISHED_WELD;
                case "WELD_FINISH_SMOOTH_TRANSITION": return BaseWeld.WeldFinishEnum.WELD_FINISH_SMOOTH_TRANSITION;
            }
            return BaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
        }

        /// <summary>
        /// Text outside the three names returns PLACEMENT_AUTO.
        /// </summary>
        private static BaseWeld.WeldPlacementTypeEnum WeldPlacement(string val)
        {
            switch (val)
            {
                case "PLACEMENT_AUTO": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
                case "PLACEMENT_MAIN": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_MAIN;
                case "PLACEMENT_SECONDARY": return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_SECONDARY;
            }
            return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
        }

        /// <summary>
        /// Text outside the four names returns PREPARATION_NONE.
        /// </summary>
        private static BaseWeld.WeldPreparationTypeEnum WeldPreparation(string val)
        {
            switch (val)
            {
                case "PREPARATION_AUTO": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_AUTO;
                case "PREPARATION_MAIN": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN;
                case "PREPARATION_SECONDARY": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_SECONDARY;
                case "PREPARATION_NONE": return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
            }
            return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
        }

        /// <summary>
        /// Text outside the six names returns WELD_NDT_INSPECTION_NONE.
        /// </summary>
        private static BaseWeld.WeldNDTInspectionEnum WeldNDTInspection(string val)
        {
            switch (val)
            {
                case "WELD_NDT_INSPECTION_NONE": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
                case "WELD_NDT_INSPECTION_A": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_A;
                case "WELD_NDT_INSPECTION_B": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_B;
                case "WELD_NDT_INSPECTION_C": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C;
                case "WELD_NDT_INSPECTION_D": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_D;
                case "WELD_NDT_INSPECTION_E": return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_E;
            }
            return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
        }

        /// <summary>
        /// Text outside the eight names returns WELD_ELECTRODE_CLASSIFICATION_NONE.
        /// </summary>
        private static BaseWeld.WeldElectrodeClassificationEnum WeldElectrodeClassification(string val)
        {
            switch (val)
            {
                case "WELD_ELECTRODE_CLASSIFICATION_NONE": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
                case "WELD_ELECTRODE_CLASSIFICATION_35": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_35;
                case "WELD_ELECTRODE_CLASSIFICATION_42": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_42;
                case "WELD_ELECTRODE_CLASSIFICATION_50": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_50;
                case "WELD_ELECTRODE_CLASSIFICATION_E60XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E60XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E70XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E70XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E80XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E80XX;
                case "WELD_ELECTRODE_CLASSIFICATION_E90XX": return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_E90XX;
            }
            return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
        }

        /// <summary>
        /// Text outside the seven names returns WELD_PROCESS_NONE.
        /// </summary>
        private static BaseWeld.WeldProcessTypeEnum WeldProcessType(string val)
        {
            switch (val)
            {
                case "WELD_PROCESS_NONE": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                case "WELD_PROCESS_SMAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SMAW;
                case "WELD_PROCESS_SAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SAW;
                case "WELD_PROCESS_GMAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GMAW;
                case "WELD_PROCESS_FCAW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_FCAW;
                case "WELD_PROCESS_ESW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_ESW;
                case "WELD_PROCESS_EGW": return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_EGW;
            }
            return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
        }
        #endregion
    }
}
