/*
 * Rebuilds Tekla model objects from flat string-keyed records. Insert reads "Object.Type", runs
 * the matching Insert* builder, and records in IDmatch which model ID the record's exported
 * "Object.ID" received. Each builder fills a new object through x_ImportBase helpers and x_Utils
 * parsing, calls Insert, then for most types applies user and material attributes and commits them
 * with Modify. Objects that hang on a father look it up with GetModelObject, passing IDmatch,
 * which only holds objects inserted earlier in the run. Plates get extra work after insertion to
 * restore chamfers and to keep the thickness side when the stored contour's normal differs from
 * the record's. Enum mappers fall back to a default on any unknown string.
 */
using System.Collections.Generic;

using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace ExportImport
{
    /// <summary>
    /// Has no state of its own; the only state shared between calls is the IDmatch dictionary the
    /// caller passes to each Insert.
    /// </summary>
    class x_Import
    {
        /// <summary>
        /// Builds one object from one record. A missing or unrecognised type leaves mo null, so
        /// nothing is inserted or recorded. When an object is created, "Object.ID" must be present
        /// and an integer, otherwise the indexer or Convert.ToInt32 throws; a second record with
        /// the same exported ID makes IDmatch.Add throw ArgumentException.
        /// </summary>
        public static void Insert(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            // The empty default matches no case below, which is how a record without a type is
            // skipped.
            string type = "";
            ModelObject mo = null;

            string type_Name = "Object.Type";
            if (dictionary.ContainsKey(type_Name))
                type = dictionary[type_Name];

            // Matching is exact and case-sensitive, so "beam" or "Beam " falls through like an
            // unknown type.
            switch (type)
            {
                case "Beam": mo = InsertBeam(dictionary, model); break;
                case "PolyBeam": mo = InsertPolyBeam(dictionary, model); break;
                case "ContourPlate": mo = InsertContourPlate(model, dictionary); break;
                case "Fitting": mo = InsertFitting(model, dictionary, IDmatch); break;
                case "CutPlane": mo = InsertCutPlane(model, dictionary, IDmatch); break;
                case "BooleanPart": mo = InsertBooleanPart(model, dictionary, IDmatch); break;

                case "BoltArray": mo = InsertBoltArray(model, dictionary, IDmatch); break;
                case "BoltXYList": mo = InsertBoltXYList(model, dictionary, IDmatch); break;
                case "BoltCircle": mo = InsertBoltCircle(model, dictionary, IDmatch); break;

                case "Weld": mo = InsertWeld(model, dictionary, IDmatch); break;
                case "PolygonWeld": mo = InsertPolygonWeld(model, dictionary, IDmatch); break;

                case "SurfaceTreatment": mo = InsertSurfaceTreatment(model, dictionary, IDmatch); break;

                case "Grid": mo = InsertGrid(model, dictionary); break;
            }

            // Only objects a builder actually returned are mapped. For example, a record with
            // Object.ID "12" whose beam gets model ID 3051 adds 12 → 3051, which later father
            // lookups receiving IDmatch can use.
            if (mo != null)
                IDmatch.Add(System.Convert.ToInt32(dictionary["Object.ID"]), mo.Identifier.ID);
        }

        #region Part

        /// <summary>
        /// Sets numbering, part attributes, both insertion points, position, point offsets,
        /// deforming data and phase before Insert. User attributes and material are applied only
        /// after the beam exists in the model, and the Modify below commits them.
        /// </summary>
        static ModelObject InsertBeam(Dictionary<string, string> dictionary, Model model)
        {
            Beam beam = new Beam();           

            x_ImportBase.Numbering(beam, dictionary);
            x_ImportBase.AttributesPart(beam, dictionary);

            x_ImportBase.InsertionTwoPoints(beam.StartPoint, beam.EndPoint, dictionary);
            x_ImportBase.Position(beam.Position, dictionary);

            x_ImportBase.PointOffset(beam.StartPointOffset, beam.EndPointOffset, dictionary);

            x_ImportBase.DeformingData(beam, dictionary);
            x_ImportBase.Phase(beam, dictionary);

            beam.Insert();

            x_ImportBase.UserAttributes(beam, dictionary);
            x_ImportBase.AttributesMaterial(beam, dictionary);

            beam.Modify();

            return beam;
        }

        /// <summary>
        /// Same sequence as InsertBeam, except that the geometry is a contour instead of two
        /// points.
        /// </summary>
        static ModelObject InsertPolyBeam(Dictionary<string, string> dictionary, Model model)
        {
            PolyBeam polyBeam = new PolyBeam();         

            x_ImportBase.Numbering(polyBeam, dictionary);
            x_ImportBase.AttributesPart(polyBeam, dictionary);

            // Points are appended in record order, and that order defines the path of the poly
            // beam.
            List<ContourPoint> cpl = x_ImportBase.Contour(dictionary);                      

            foreach (var cp in cpl)
                polyBeam.Contour.AddContourPoint(cp);

            x_ImportBase.Position(polyBeam.Position, dictionary);
            x_ImportBase.DeformingData(polyBeam, dictionary);
            x_ImportBase.Phase(polyBeam, dictionary);

            polyBeam.Insert();

            x_ImportBase.UserAttributes(polyBeam, dictionary);
            x_ImportBase.AttributesMaterial(polyBeam, dictionary);

            polyBeam.Modify();

            return polyBeam;
        }

        /// <summary>
        /// Contour insertion, and any depth flip that follows it, is delegated to InserPlate; user
        /// attributes and material are set afterwards and committed by the final Modify.
        /// </summary>
        static ModelObject InsertContourPlate(Model model, Dictionary<string, string> dictionary)
        {
            ContourPlate contourPlate = new ContourPlate();         

            x_ImportBase.Numbering(contourPlate, dictionary);
            x_ImportBase.AttributesPart(contourPlate, dictionary);

            x_ImportBase.PositionPlate(contourPlate, dictionary);

            x_ImportBase.Phase(contourPlate, dictionary);

            InserPlate(ref contourPlate, model, dictionary);

            x_ImportBase.UserAttributes(contourPlate, dictionary);
            x_ImportBase.AttributesMaterial(contourPlate, dictionary);

            contourPlate.Modify();

            return contourPlate;
        }

        /// <summary>
        /// Needs at least three points both in the record's contour and in the contour the model
        /// stores; with fewer, the index lookups in the orientation check throw.
        /// </summary>
        static void InserPlate(ref ContourPlate plate, Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary)
        {
            List<ContourPoint> cpl = x_ImportBase.Contour(dictionary);

            // Clearing first means the outline consists only of the record's points.
            plate.Contour.ContourPoints.Clear();

            foreach (var cp in cpl)
                plate.AddContourPoint(cp);
            
            plate.Insert();

            // Select reloads the plate from the model, so the chamfer and normal checks below work
            // on the contour as the model stored it, not as it was built here.
            plate.Select();                      
        

            // Restore the chamfer after inserting the plate
            for (int i = 0; i < plate.Contour.ContourPoints.Count; i++)
            {
                // Each stored point takes the chamfer of the first record point lying within 0.005
                // of it on every axis. A stored point with no such match keeps whatever chamfer
                // the model gave it.
                ContourPoint cpp = plate.Contour.ContourPoints[i] as ContourPoint;

                for (int j = 0; j < cpl.Count; j++)
                {
                    ContourPoint cp = cpl[j];

                    if (x_Utils.ComparePoints(cpp, cp))
                    {
                        cpp.Chamfer.Type = cp.Chamfer.Type;
                        cpp.Chamfer.X = cp.Chamfer.X;
                        cpp.Chamfer.Y = cp.Chamfer.Y;
                        cpp.Chamfer.DZ1 = cp.Chamfer.DZ1;
                        cpp.Chamfer.DZ2 = cp.Chamfer.DZ2;

                        break;
                    }
                }
            }

            // Commits the restored chamfers before the orientation check reads the contour again.
            plate.Modify();

            // Depth correction
        
            Vector v1f = x_Utils.Vector(cpl[0], cpl[1]),
                  v2f = x_Utils.Vector(cpl[0], cpl[2]),
                  v1i, v2i;

            // Normal of the record's plane from its first three points. Example: (0,0,0), (1,0,0),
            // (0,1,0) gives (1,0,0) × (0,1,0) = (0,0,1).
            v1f = v1f.Cross(v2f);

            v1i = x_Utils.Vector(plate.Contour.ContourPoints[0] as ContourPoint, plate.Contour.ContourPoints[1] as ContourPoint);
            v2i = x_Utils.Vector(plate.Contour.ContourPoints[0] as ContourPoint, plate.Contour.ContourPoints[2] as ContourPoint);

            // Same normal for the stored contour. If the model holds those points as (0,0,0),
            // (0,1,0), (1,0,0), the result is (0,0,-1).
            v2i = v1i.Cross(v2i);

            // A normal within 0.005 of zero on every axis, as when the first three points are
            // collinear, gives no usable direction, so the plate is left as inserted.
            if (x_Utils.IsZero(v1f) || x_Utils.IsZero(v2i))
                return;

            // AreCoDirectional fails when the two normals are more than 45 degrees apart. In the
            // example above cos = -1, an angle of 180 degrees, so the plate is treated as flipped.
            if (!x_Utils.AreCoDirectional(v1f, v2i))
            {
                // Change the chamfer
                foreach (ContourPoint cp in plate.Contour.ContourPoints)
                {
                    double tmp;

                    // With the winding reversed, the chamfer's X and Y sides trade places, so for
                    // these four types they are swapped back; other chamfer types keep their
                    // values.
                    switch(cp.Chamfer.Type)
                    {
                        case Chamfer.ChamferTypeEnum.CHAMFER_LINE:
                        case Chamfer.ChamferTypeEnum.CHAMFER_SQUARE:
                        case Chamfer.ChamferTypeEnum.CHAMFER_SQUARE_PARALLEL:
                        case Chamfer.ChamferTypeEnum.CHAMFER_LINE_AND_ARC:
                            tmp = cp.Chamfer.Y;
                            cp.Chamfer.Y = cp.Chamfer.X;
                            cp.Chamfer.X = tmp;

                            break;
                    }
                }           

                // Depth correction
 
                if (plate.Position.Depth == Position.DepthEnum.BEHIND)
                    plate.Position.Depth = Position.DepthEnum.FRONT;
                else if (plate.Position.Depth == Position.DepthEnum.FRONT)
                    plate.Position.Depth = Position.DepthEnum.BEHIND;
                else
                    plate.Position.DepthOffset = -plate.Position.DepthOffset;
               
                // A reversed normal puts the thickness on the other side, so the code above
                // exchanges BEHIND and FRONT and, for any other depth, negates DepthOffset. This
                // Modify commits that change together with the swapped chamfers.
                plate.Modify();
            }
        }

        /// <summary>
        /// The fitting plane comes from the record's coordinate system. The father is resolved from
        /// the "Part" key, which must be present or the indexer throws KeyNotFoundException.
        /// </summary>
        static ModelObject InsertFitting(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            Fitting fitting = new Fitting();

            x_ImportBase.CoordSys(fitting.Plane.Origin, fitting.Plane.AxisX, fitting.Plane.AxisY, dictionary);
            x_ImportBase.Phase(fitting, dictionary);

            string idv = dictionary["Part"];
            fitting.Father = x_ImportBase.GetModelObject(idv, model, IDmatch);

            fitting.Insert();

            return fitting;
        }

        /// <summary>
        /// Same steps as InsertFitting, but the plane builds a cut plane.
        /// </summary>
        static ModelObject InsertCutPlane(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            CutPlane cutPlane = new CutPlane();

            x_ImportBase.CoordSys(cutPlane.Plane.Origin, cutPlane.Plane.AxisX, cutPlane.Plane.AxisY, dictionary);           
            x_ImportBase.Phase(cutPlane, dictionary);

            string idv = dictionary["Part"];
            cutPlane.Father = x_ImportBase.GetModelObject(idv, model, IDmatch);

            cutPlane.Insert();

            return cutPlane;
        }

        /// <summary>
        /// Builds the operative body as an ordinary part with the part builders, then turns it into
        /// a boolean on the father. An operative type other than Beam, PolyBeam or ContourPlate
        /// leaves p null, so null is returned and nothing is recorded in IDmatch.
        /// </summary>
        static ModelObject InsertBooleanPart(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            string type = "";
            ModelObject mo = null;

            string type_Name = "OperativePart.Type";
            if (dictionary.ContainsKey(type_Name))
                type = dictionary[type_Name];

            switch (type)
            {
                case "Beam": mo = InsertBeam(dictionary, model); break;
                case "PolyBeam": mo = InsertPolyBeam(dictionary, model); break;
                case "ContourPlate": mo = InsertContourPlate(model, dictionary); break;
            }

            BooleanPart booleanPart = null;
            Part p = mo as Part;

            if (p != null)
            {
                // Reloads the just-inserted part so that the class change is made on its current
                // state.
                p.Select();

                // The class is set and committed while this is still an ordinary part, before it
                // is handed to the boolean.
                p.Class = "BlOpCl";

                p.Modify();

                booleanPart = new BooleanPart();

                // Through BooleanType, any value other than exactly BOOLEAN_ADD produces a cut.
                booleanPart.Type = BooleanType(dictionary["BooleanType"]);

                booleanPart.SetOperativePart(p);

                string idv = dictionary["Part"];
                booleanPart.Father = x_ImportBase.GetModelObject(idv, model, IDmatch);

                // Without a father the boolean is not inserted, and returning null keeps it out of
                // IDmatch; the temporary part is deleted first.
                if (booleanPart.Father == null)
                {
                    p.Delete();
                    return null;
                }

                x_ImportBase.Phase(booleanPart, dictionary);

                booleanPart.Insert();

                // Removes the temporary part only after the boolean has been inserted with it as
                // its operative part.
                p.Delete();
              
                // Numbering, name, finish and class of the operative part are overwritten with
                // fixed values instead of values from the record.
                booleanPart.OperativePart.PartNumber.Prefix = "0";
                booleanPart.OperativePart.PartNumber.StartNumber = 0;

                booleanPart.OperativePart.AssemblyNumber.Prefix = "";
                booleanPart.OperativePart.AssemblyNumber.StartNumber = 0;

                booleanPart.OperativePart.Name = "CUTPART";
                booleanPart.OperativePart.Finish = "";
                booleanPart.OperativePart.Class = "999999";

                // Material is set after this first Modify has stored the other changes, and the
                // second Modify commits it.
                booleanPart.Modify();
                booleanPart.OperativePart.Material.MaterialString = "ANTIMATERIAL";
                booleanPart.Modify();
            }

            return booleanPart;
        }

        /// <summary>
        /// Case-sensitive; an empty or unknown string also becomes BOOLEAN_CUT.
        /// </summary>
        static BooleanPart.BooleanTypeEnum BooleanType(string val)
        {
            switch (val)
            {
                case "BOOLEAN_ADD": return BooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
                case "BOOLEAN_CUT": return BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;
                default: return BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;
            }
        }

        #endregion

        #region BoltGroup

        /// <summary>
        /// ListX and ListY are space-separated numbers that are parsed with '.' as the decimal
        /// separator. For example, "100  75.5" adds 100 and then 75.5, and RemoveEmptyEntries drops
        /// the extra space. Both keys must exist.
        /// </summary>
        static ModelObject InsertBoltArray(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            BoltArray boltArray = new BoltArray();

            x_ImportBase.Phase(boltArray, dictionary);
            x_ImportBase.AttributesBolt(boltArray, dictionary, model, IDmatch);

            string[] vsx = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] vsy = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (string val in vsx)
                boltArray.AddBoltDistX(x_Utils.ToDouble(val));

            foreach (string val in vsy)
                boltArray.AddBoltDistY(x_Utils.ToDouble(val));

            boltArray.Insert();

            // User attributes are written only after the group exists in the model.
            x_ImportBase.UserAttributes(boltArray, dictionary);
            return boltArray;
        }

        /// <summary>
        /// Same parsing and order of steps as InsertBoltArray, but the values go into an XY list
        /// group.
        /// </summary>
        static ModelObject InsertBoltXYList(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            BoltXYList boltXYList = new BoltXYList();

            x_ImportBase.Phase(boltXYList, dictionary);
            x_ImportBase.AttributesBolt(boltXYList, dictionary, model, IDmatch);

            string[] vsx = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] vsy = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (string val in vsx)
                boltXYList.AddBoltDistX(x_Utils.ToDouble(val));

            foreach (string val in vsy)
                boltXYList.AddBoltDistY(x_Utils.ToDouble(val));

            boltXYList.Insert();

            x_ImportBase.UserAttributes(boltXYList, dictionary);
            return boltXYList;
        }

        /// <summary>
        /// Uses the two list keys for single values: the first entry of ListX is the bolt count and
        /// the first entry of ListY is the circle diameter. Later entries are ignored, and an empty
        /// list throws IndexOutOfRangeException.
        /// </summary>
        static ModelObject InsertBoltCircle(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            BoltCircle boltCircle = new BoltCircle();

            x_ImportBase.Phase(boltCircle, dictionary);
            x_ImportBase.AttributesBolt(boltCircle, dictionary, model, IDmatch);

            string[] vsx = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] vsy = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

            boltCircle.NumberOfBolts = x_Utils.ToDouble(vsx[0]);
            boltCircle.Diameter = x_Utils.ToDouble(vsy[0]);

            boltCircle.Insert();

            x_ImportBase.UserAttributes(boltCircle, dictionary);
            return boltCircle;
        }

        #endregion

        #region Weld

        /// <summary>
        /// "Polygon" holds points separated by '/', each given as three space-separated numbers.
        /// For example, "0 0 0/100 0 0" yields two points.
        /// </summary>
        static ModelObject InsertPolygonWeld(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            PolygonWeld polygonWeld = new PolygonWeld();

            x_ImportBase.Phase(polygonWeld, dictionary);
            x_ImportBase.AttributesWeld(polygonWeld, dictionary, model, IDmatch);

            // The default point list is emptied so that only the record's points define the weld
            // polygon.
            polygonWeld.Polygon.Points.Clear();

            string[] vs = dictionary["Polygon"].Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < vs.Length; i++)
            {
                string value = vs[i];
                string[] vsi = value.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

                // Blank segments are skipped; a segment with fewer than three numbers throws at
                // the index, and any numbers after the third are ignored.
                if (vsi.Length != 0)
                {
                    Point p = new Point();
                    p.X = x_Utils.ToDouble(vsi[0]);
                    p.Y = x_Utils.ToDouble(vsi[1]);
                    p.Z = x_Utils.ToDouble(vsi[2]);

                    polygonWeld.Polygon.Points.Add(p);
                }
            }

            polygonWeld.Insert();

            x_ImportBase.UserAttributes(polygonWeld, dictionary);
            return polygonWeld;
        }

        /// <summary>
        /// The position comes from "Attributes.Position" through WeldPosition and must be present
        /// in the record.
        /// </summary>
        static ModelObject InsertWeld(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            Weld weld = new Weld();

            x_ImportBase.Phase(weld, dictionary);
            x_ImportBase.AttributesWeld(weld, dictionary, model, IDmatch);
            weld.Position = WeldPosition(dictionary["Attributes.Position"]);

            weld.Insert();

            x_ImportBase.UserAttributes(weld, dictionary);
            return weld;
        }

        /// <summary>
        /// Case-sensitive; an unknown string becomes WELD_POSITION_PLUS_Z.
        /// </summary>
        static Weld.WeldPositionEnum WeldPosition(string val)
        {
            switch (val)
            {
                case "WELD_POSITION_MINUS_X": return Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
                case "WELD_POSITION_MINUS_Y": return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y;
                case "WELD_POSITION_MINUS_Z": return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
                case "WELD_POSITION_PLUS_X": return Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
                case "WELD_POSITION_PLUS_Y": return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Y;
                case "WELD_POSITION_PLUS_Z": return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
                default: return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
            }
        }

        #endregion

        #region SurfaceTreatment

        /// <summary>
        /// The father must resolve to a Part; any other object becomes null through the as cast.
        /// Every Attributes key read here is required. CutByFatherBooleans must read "True" or
        /// "False" in any case, otherwise Convert.ToBoolean throws FormatException.
        /// </summary>
        static ModelObject InsertSurfaceTreatment(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
        {
            SurfaceTreatment surfaceTreatment = new SurfaceTreatment();

            string idv = dictionary["Part"];
            surfaceTreatment.Father = x_ImportBase.GetModelObject(idv, model, IDmatch) as Part;

            surfaceTreatment.Name = dictionary["Attributes.Name"];

            surfaceTreatment.Type = SurfaceType(dictionary["Attributes.Type"]);
            surfaceTreatment.TypeName = dictionary["Attributes.TypeName"];
            surfaceTreatment.Thickness = x_Utils.ToDouble(dictionary["Attributes.Thickness"]);
            surfaceTreatment.Material.MaterialString = dictionary["Attributes.Material"];
            surfaceTreatment.Class = dictionary["Attributes.Class"];
            surfaceTreatment.Color = SurfaceColor(dictionary["Attributes.Color"]);
            surfaceTreatment.CutByFatherBooleans = System.Convert.ToBoolean(dictionary["Attributes.CutByFatherBooleans"]);


            x_ImportBase.Phase(surfaceTreatment, dictionary);
            x_ImportBase.InsertionTwoPoints(surfaceTreatment.StartPoint, surfaceTreatment.EndPoint, dictionary);

            // Polygon

            List<ContourPoint> cpl = x_ImportBase.Contour(dictionary);
            // The record's contour points are copied into a new Contour, which then becomes the
            // treatment polygon.
            Contour contour = new Contour();

            foreach (ContourPoint cp in cpl)
                contour.AddContourPoint(cp);

            surfaceTreatment.Polygon = contour;

            surfaceTreatment.Insert();

            x_ImportBase.UserAttributes(surfaceTreatment, dictionary);
            surfaceTreatment.Modify();

            return surfaceTreatment;
        }

        /// <summary>
        /// Case-sensitive; an unknown type becomes STEEL_FINISH.
        /// </summary>
        static SurfaceTreatment.SurfaceTypeEnum SurfaceType(string val)
        {
            switch (val)
            {
                case "CONCRETE_FINISH": return SurfaceTreatment.SurfaceTypeEnum.CONCRETE_FINISH;
                case "SPECIAL_MIX": return SurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
                case "STEEL_FINISH": return SurfaceTreatment.SurfaceTypeEnum.STEEL_FINISH;
                case "TILE_SURFACE": return SurfaceTreatment.SurfaceTypeEnum.TILE_SURFACE;
                default: return SurfaceTreatment.SurfaceTypeEnum.STEEL_FINISH;
            }
        }

        /// <summary>
        /// Case-sensitive; an unknown colour becomes RED.
        /// </summary>
        static SurfaceTreatment.SurfaceColorEnum SurfaceColor(string val)
        {
            switch (val)
            {
                case "BLUE": return SurfaceTreatment.SurfaceColorEnum.BLUE;
                case "CYAN": return SurfaceTreatment.SurfaceColorEnum.CYAN;
                case "GREEN": return SurfaceTreatment.SurfaceColorEnum.GREEN;
                case "MAGENTA": return SurfaceTreatment.SurfaceColorEnum.MAGENTA;
                case "RED": return SurfaceTreatment.SurfaceColorEnum.RED;
                case "WHITE": return SurfaceTreatment.SurfaceColorEnum.WHITE;
                case "YELLOW": return SurfaceTreatment.SurfaceColorEnum.YELLOW;
                default: return SurfaceTreatment.SurfaceColorEnum.RED;
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Coordinate and label strings are passed through without parsing, while extensions are
        /// parsed with '.' decimals. The grid is inserted and modified under a work plane built
        /// from the record's coordinate system, so its values are read relative to that system.
        /// </summary>
        static ModelObject InsertGrid(Tekla.Structures.Model.Model model, Dictionary<string, string> dictionary)
        {
            Grid grid = new Grid()
            {
                Name = dictionary["Name"],

                IsMagnetic = System.Convert.ToBoolean(dictionary["IsMagnetic"]),

                CoordinateX = dictionary["Coordinate.X"],
                CoordinateY = dictionary["Coordinate.Y"],
                CoordinateZ = dictionary["Coordinate.Z"],

                LabelX = dictionary["Label.X"],
                LabelY = dictionary["Label.Y"],
                LabelZ = dictionary["Label.Z"],

                ExtensionLeftX = x_Utils.ToDouble(dictionary["Extension.LeftX"]),
                ExtensionRightX = x_Utils.ToDouble(dictionary["Extension.RightX"]),
                ExtensionLeftY = x_Utils.ToDouble(dictionary["Extension.LeftY"]),
                ExtensionRightY = x_Utils.ToDouble(dictionary["Extension.RightY"]),
                ExtensionLeftZ = x_Utils.ToDouble(dictionary["Extension.LeftZ"]),
                ExtensionRightZ = x_Utils.ToDouble(dictionary["Extension.RightZ"])
            };

            x_ImportBase.Phase(grid, dictionary);

            Tekla.Structures.Geometry3d.CoordinateSystem cs = new Tekla.Structures.Geometry3d.CoordinateSystem();
            x_ImportBase.CoordSys(cs.Origin, cs.AxisX, cs.AxisY, dictionary);

            Tekla.Structures.Model.WorkPlaneHandler workPlaneHandler = model.GetWorkPlaneHandler();
            // Saves the current plane so that it can be put back once the grid has been inserted
            // and modified.
            Tekla.Structures.Model.TransformationPlane currentTransformationPlane = workPlaneHandler.GetCurrentTransformationPlane();
            workPlaneHandler.SetCurrentTransformationPlane(new Tekla.Structures.Model.TransformationPlane(cs));

            grid.Insert();

            x_ImportBase.UserAttributes(grid, dictionary);

            grid.Modify();
            // Puts back the previously current plane, so that objects built later are not placed
            // in the grid's system.
            workPlaneHandler.SetCurrentTransformationPlane(currentTransformationPlane);

            return grid;
        }

        #endregion
    }
}
