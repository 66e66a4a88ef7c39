/*
 * Rebuilds one model object per call to Insert from a flat key/value dictionary, then records in
 * IDmatch which new model ID belongs to the exported "Object.ID". Insert reads "Object.Type" and
 * hands the dictionary to a builder for that type. Each builder fills the object through
 * x_ImportBase helpers, inserts it, and often applies user attributes afterwards with a final
 * Modify. Builders that need a father pass the exported "Part" value together with IDmatch to
 * x_ImportBase.GetModelObject, so the map filled by earlier calls is shared with later ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace ExportImport
{
	internal class x_Import
	{
		/// <summary>
		/// A missing "Object.Type" key leaves type empty, as does an unknown value; neither matches
		/// a case, so nothing is created or mapped. IDmatch.Add throws on an exported ID that is
		/// already mapped, and the lookup throws if "Object.ID" is absent.
		/// </summary>
		public static void Insert(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			string type = "";
			ModelObject mo = null;
			string strType = "Object.Type";
			if (dictionary.ContainsKey(strType))
			{
				type = dictionary[strType];
			}
			switch (type)
			{
				case "Beam":
					mo = InsertBeam(dictionary, model);
					break;
				case "PolyBeam":
					mo = InsertPolyBeam(dictionary, model);
					break;
				case "ContourPlate":
					mo = InsertContourPlate(model, dictionary);
					break;
				case "Fitting":
					mo = InsertFitting(model, dictionary, IDmatch);
					break;
				case "CutPlane":
					mo = InsertCutPlane(model, dictionary, IDmatch);
					break;
				case "BooleanPart":
					mo = InsertBooleanPart(model, dictionary, IDmatch);
					break;
				case "BoltArray":
					mo = InsertBoltArray(model, dictionary, IDmatch);
					break;
				case "BoltXYList":
					mo = InsertBoltXYList(model, dictionary, IDmatch);
					break;
				case "BoltCircle":
					mo = InsertBoltCircle(model, dictionary, IDmatch);
					break;
				case "Weld":
					mo = InsertWeld(model, dictionary, IDmatch);
					break;
				case "PolygonWeld":
					mo = InsertPolygonWeld(model, dictionary, IDmatch);
					break;
				case "SurfaceTreatment":
					mo = InsertSurfaceTreatment(model, dictionary, IDmatch);
					break;
				case "Grid":
					mo = InsertGrid(model, dictionary);
					break;
			}

			// InsertBooleanPart can return null when no father is found, and such objects get no
			// IDmatch entry.
			if (mo != null)
			{
				IDmatch.Add(Convert.ToInt32(dictionary["Object.ID"]), mo.Identifier.ID);
			}
		}

		/// <summary>
		/// Numbering, part attributes, points, position, offsets, deforming data and phase go in
		/// with Insert. User attributes and material are set only once the beam exists in the
		/// model, and the final Modify saves them.
		/// </summary>
		private static ModelObject InsertBeam(Dictionary<string, string> dictionary, Model model)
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

		private static ModelObject InsertPolyBeam(Dictionary<string, string> dictionary, Model model)
		{
			PolyBeam pbeam = new PolyBeam();
			x_ImportBase.Numbering(pbeam, dictionary);
			x_ImportBase.AttributesPart(pbeam, dictionary);
			// The polybeam's contour follows the exported point order as returned by
			// x_ImportBase.Contour.
			List<ContourPoint> contourPoints = x_ImportBase.Contour(dictionary);
			foreach (ContourPoint cp in contourPoints)
			{
				pbeam.Contour.AddContourPoint(cp);
			}
			x_ImportBase.Position(pbeam.Position, dictionary);
			x_ImportBase.DeformingData(pbeam, dictionary);
			x_ImportBase.Phase(pbeam, dictionary);
			pbeam.Insert();
			x_ImportBase.UserAttributes(pbeam, dictionary);
			x_ImportBase.AttributesMaterial(pbeam, dictionary);
			pbeam.Modify();
			return pbeam;
		}

		/// <summary>
		/// The plate is inserted inside InserPlate, which also restores chamfers and corrects the
		/// depth side before user attributes and material are applied.
		/// </summary>
		private static ModelObject InsertContourPlate(Model model, Dictionary<string, string> dictionary)
		{
			ContourPlate plate = new ContourPlate();
			x_ImportBase.Numbering(plate, dictionary);
			x_ImportBase.AttributesPart(plate, dictionary);
			x_ImportBase.PositionPlate(plate, dictionary);
			x_ImportBase.Phase(plate, dictionary);
			InserPlate(ref plate, model, dictionary);
			x_ImportBase.UserAttributes(plate, dictionary);
			x_ImportBase.AttributesMaterial(plate, dictionary);
			plate.Modify();
			return plate;
		}

		private static void InserPlate(ref ContourPlate plate, Model model, Dictionary<string, string> dictionary)
		{
			// create plate
			List<ContourPoint> points = x_ImportBase.Contour(dictionary);
			// Clearing first means only the exported points define the plate's outline.
			plate.Contour.ContourPoints.Clear();
			foreach (ContourPoint point in points)
			{
				plate.AddContourPoint(point);
			}

			plate.Insert();
			// Select reloads the plate from the model, so the chamfer loop and orientation check
			// below work on the contour as it is stored after insertion.
			plate.Select();

			// modify chamfers
			for (int i = 0; i < plate.Contour.ContourPoints.Count; i++)
			{
				// Chamfers are matched by position within the 0.005 tolerance of
				// x_Utils.ComparePoints, not by index, so a match holds even if the stored point
				// order differs. The first matching exported point wins, and plate points without
				// a match keep their chamfer.
				ContourPoint plateCP = plate.Contour.ContourPoints[i] as ContourPoint;
				for (int j = 0; j < points.Count; j++)
				{
					ContourPoint exportCP = points[j];
					if (x_Utils.ComparePoints(plateCP, exportCP))
					{
						plateCP.Chamfer.Type = exportCP.Chamfer.Type;
						plateCP.Chamfer.X = exportCP.Chamfer.X;
						plateCP.Chamfer.Y = exportCP.Chamfer.Y;
						plateCP.Chamfer.DZ1 = exportCP.Chamfer.DZ1;
						plateCP.Chamfer.DZ2 = exportCP.Chamfer.DZ2;
						break;
					}
				}
			}

			plate.Modify();

			// compare orientation and change depth position if need
			Vector exportAxisX = x_Utils.Vector(points[0], points[1]);
			Vector exportAxisY = x_Utils.Vector(points[0], points[2]);
			Vector exportAxisZ = exportAxisX.Cross(exportAxisY);

			Vector plateAxisX = x_Utils.Vector(plate.Contour.ContourPoints[0] as ContourPoint, plate.Contour.ContourPoints[1] as ContourPoint);
			Vector plateAxisY = x_Utils.Vector(plate.Contour.ContourPoints[0] as ContourPoint, plate.Contour.ContourPoints[2] as ContourPoint);
			Vector plateAxisZ = plateAxisX.Cross(plateAxisY);

			// Collinear first points give a near-zero normal, so no direction can be judged and
			// the plate stays as inserted.
			if (x_Utils.IsZero(exportAxisZ) || x_Utils.IsZero(plateAxisZ))
			{
				return;
			}

			// Normals more than 45 degrees apart, as IsCoDirectional measures them, mean the
			// contour was stored with the opposite winding.
			if (x_Utils.IsCoDirectional(exportAxisZ, plateAxisZ) == false)
			{
				// have to exchange chamfer X <-> Y because depth have changed position
				foreach (ContourPoint cp in plate.Contour.ContourPoints)
				{
					// Only these four chamfer types have their X and Y swapped; all other types
					// are left unchanged.
					Chamfer.ChamferTypeEnum cType = cp.Chamfer.Type;
					if (cType == Chamfer.ChamferTypeEnum.CHAMFER_LINE ||
						cType == Chamfer.ChamferTypeEnum.CHAMFER_SQUARE ||
						cType == Chamfer.ChamferTypeEnum.CHAMFER_SQUARE_PARALLEL ||
						cType == Chamfer.ChamferTypeEnum.CHAMFER_LINE_AND_ARC)
					{
						double cHor = cp.Chamfer.Y;
						cp.Chamfer.Y = cp.Chamfer.X;
						cp.Chamfer.X = cHor;
					}
				}

				// have to exchange PBOT <-> PTOP
				if (plate.Position.Depth == Position.DepthEnum.BEHIND)
				{
					plate.Position.Depth = Position.DepthEnum.FRONT;
				}
				else if (plate.Position.Depth == Position.DepthEnum.FRONT)
				{
					plate.Position.Depth = Position.DepthEnum.BEHIND;
				}
				else
				{
					plate.Position.DepthOffset = -plate.Position.DepthOffset;
				}

				// The plate is saved a second time only when its orientation was flipped.
				plate.Modify();
			}
		}

		/// <summary>
		/// Fitting and cut plane are built the same way: a plane from the exported coordinate
		/// system, a phase, and a father resolved from the exported "Part" ID through IDmatch.
		/// </summary>
		private static ModelObject InsertFitting(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			Fitting obj = new Fitting();
			x_ImportBase.CoordSys(obj.Plane.Origin, obj.Plane.AxisX, obj.Plane.AxisY, dictionary);
			x_ImportBase.Phase(obj, dictionary);

			string strId = dictionary["Part"];
			obj.Father = x_ImportBase.GetModelObject(strId, model, IDmatch);

			obj.Insert();
			return obj;
		}

		private static ModelObject InsertCutPlane(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			CutPlane obj = new CutPlane();
			x_ImportBase.CoordSys(obj.Plane.Origin, obj.Plane.AxisX, obj.Plane.AxisY, dictionary);
			x_ImportBase.Phase(obj, dictionary);

			string strId = dictionary["Part"];
			obj.Father = x_ImportBase.GetModelObject(strId, model, IDmatch);

			obj.Insert();
			return obj;
		}

		/// <summary>
		/// Builds the operative part as an ordinary part, creates the boolean from it on the mapped
		/// parent and deletes the temporary part. Returns null if the parent is not found, after
		/// deleting the temporary part as well.
		/// </summary>
		private static ModelObject InsertBooleanPart(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			string type = "";
			ModelObject mo = null;
			string strType = "OperativePart.Type";
			if (dictionary.ContainsKey(strType))
			{
				type = dictionary[strType];
			}


			// Only these three operative types are built. Any other value leaves mo null, so
			// nothing is inserted and null is returned.
			switch (type)
			{
				case "Beam":
					mo = InsertBeam(dictionary, model);
					break;
				case "PolyBeam":
					mo = InsertPolyBeam(dictionary, model);
					break;
				case "ContourPlate":
					mo = InsertContourPlate(model, dictionary);
					break;
			}

			BooleanPart boolPart = null;
			Part part = mo as Part;
			if (part != null)
			{
				part.Select();
				part.Class = "BlOpCl";
				part.Modify();

				boolPart = new BooleanPart();
				boolPart.Type = BooleanType(dictionary["BooleanType"]);
				boolPart.SetOperativePart(part);

				string strId = dictionary["Part"];
				boolPart.Father = x_ImportBase.GetModelObject(strId, model, IDmatch);
				if (boolPart.Father == null)
				{
					part.Delete();
					return null;
				}
				x_ImportBase.Phase(boolPart, dictionary);
				boolPart.Insert();
				part.Delete();

				// After the boolean is inserted, its operative part gets fixed numbering, name,
				// finish and class instead of the exported ones. The material is then set and
				// saved in a separate Modify.
				boolPart.OperativePart.PartNumber.Prefix = "0";
				boolPart.OperativePart.PartNumber.StartNumber = 0;
				boolPart.OperativePart.AssemblyNumber.Prefix = "";
				boolPart.OperativePart.AssemblyNumber.StartNumber = 0;
				boolPart.OperativePart.Name = "CUTPART";
				boolPart.OperativePart.Finish = "";
				boolPart.OperativePart.Class = "999999";
				boolPart.Modify();

				boolPart.OperativePart.Material.MaterialString = "ANTIMATERIAL";
				boolPart.Modify();
			}

			return boolPart;
		}

		/// <summary>
		/// Any value other than "BOOLEAN_ADD" becomes BOOLEAN_CUT.
		/// </summary>
		private static BooleanPart.BooleanTypeEnum BooleanType(string val)
		{
			switch (val)
			{
				case "BOOLEAN_ADD":
					return BooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
				case "BOOLEAN_CUT":
					return BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;
			}
			return BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;
		}

		/// <summary>
		/// "BoltGroup.ListX" and "ListY" hold numbers separated by spaces, with "." as the decimal
		/// point, and repeated spaces are ignored. For example, "50  75.5" adds distances 50 and
		/// 75.5, while an empty string adds none.
		/// </summary>
		private static ModelObject InsertBoltArray(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			BoltArray obj = new BoltArray();
            x_ImportBase.Phase(obj, dictionary);
            x_ImportBase.AttributesBolt(obj, dictionary, model, IDmatch);

			string[] xStrings = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string[] yStrings = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string str in xStrings)
			{
				obj.AddBoltDistX(x_Utils.ToDouble(str));
			}
			foreach (string str in yStrings)
			{
				obj.AddBoltDistY(x_Utils.ToDouble(str));
			}

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			return obj;
		}
		/// <summary>
		/// Parses the same two lists in the same way as InsertBoltArray, feeding a BoltXYList.
		/// </summary>
		private static ModelObject InsertBoltXYList(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			BoltXYList obj = new BoltXYList();
            x_ImportBase.Phase(obj, dictionary);
            x_ImportBase.AttributesBolt(obj, dictionary, model, IDmatch);

			string[] xStrings = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string[] yStrings = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string str in xStrings)
			{
				obj.AddBoltDistX(x_Utils.ToDouble(str));
			}
			foreach (string str in yStrings)
			{
				obj.AddBoltDistY(x_Utils.ToDouble(str));
			}

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			return obj;
		}

		/// <summary>
		/// Here the X and Y lists carry the bolt count and the diameter. Only the first value of
		/// each is read, and an empty list throws.
		/// </summary>
		private static ModelObject InsertBoltCircle(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			BoltCircle obj = new BoltCircle();
            x_ImportBase.Phase(obj, dictionary);
            x_ImportBase.AttributesBolt(obj, dictionary, model, IDmatch);

			// NumberOfBolts, Diameter
			string[] NOB = dictionary["BoltGroup.ListX"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string[] DIA = dictionary["BoltGroup.ListY"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			obj.NumberOfBolts = x_Utils.ToDouble(NOB[0]);
			obj.Diameter = x_Utils.ToDouble(DIA[0]);

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			return obj;
		}

		/// <summary>
		/// "Polygon" separates points with '/' and coordinates with spaces. For example, "0 0 0/100
		/// 0 0" gives two points; blank entries are skipped, and an entry with fewer than three
		/// numbers throws.
		/// </summary>
		private static ModelObject InsertPolygonWeld(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			PolygonWeld obj = new PolygonWeld();
            x_ImportBase.Phase(obj, dictionary);
            x_ImportBase.AttributesWeld(obj, dictionary, model, IDmatch);

			obj.Polygon.Points.Clear();
			string polyg = dictionary["Polygon"];
			string[] strs = polyg.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string str in strs)
			{
				string[] pos = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (pos.Length == 0)
				{
					continue;
				}

				Point p = new Point();
				p.X = x_Utils.ToDouble(pos[0]);
				p.Y = x_Utils.ToDouble(pos[1]);
				p.Z = x_Utils.ToDouble(pos[2]);
				obj.Polygon.Points.Add(p);
			}


			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			return obj;
		}

		private static ModelObject InsertWeld(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			Weld obj = new Weld();
			x_ImportBase.Phase(obj, dictionary);
			x_ImportBase.AttributesWeld(obj, dictionary, model, IDmatch);
			// An unrecognised position string falls back to WELD_POSITION_PLUS_Z.
			obj.Position = WeldPosition(dictionary["Attributes.Position"]);

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			return obj;
		}

		private static Weld.WeldPositionEnum WeldPosition(string val)
		{
			switch (val)
			{
				case "WELD_POSITION_MINUS_X":
					return Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
				case "WELD_POSITION_PLUS_X":
					return Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;

				case "WELD_POSITION_MINUS_Y":
					return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y;
				case "WELD_POSITION_PLUS_Y":
					return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Y;

				case "WELD_POSITION_MINUS_Z":
					return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
				case "WELD_POSITION_PLUS_Z":
					return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
			}
			return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
		}

		private static ModelObject InsertSurfaceTreatment(Model model, Dictionary<string, string> dictionary, Dictionary<int, int> IDmatch)
		{
			SurfaceTreatment obj = new SurfaceTreatment();
			string strId = dictionary["Part"];
			// The cast yields null when the resolved object is not a Part.
			obj.Father = x_ImportBase.GetModelObject(strId, model, IDmatch) as Part;
			obj.Name = dictionary["Attributes.Name"];
			obj.Type = SurfaceType(dictionary["Attributes.Type"]);
			obj.TypeName = dictionary["Attributes.TypeName"];
			obj.Thickness = x_Utils.ToDouble(dictionary["Attributes.Thickness"]);
			obj.Material.MaterialString = dictionary["Attributes.Material"];
			obj.Class = dictionary["Attributes.Class"];
			obj.Color = SurfaceColor(dictionary["Attributes.Color"]);
			// Convert.ToBoolean accepts "True" or "False" in any case and throws on other text.
			obj.CutByFatherBooleans = Convert.ToBoolean(dictionary["Attributes.CutByFatherBooleans"]);
            x_ImportBase.Phase(obj, dictionary);
            x_ImportBase.InsertionTwoPoints(obj.StartPoint, obj.EndPoint, dictionary);

			// The contour points are copied into a new Contour that becomes the treatment's
			// polygon.
			List<ContourPoint> contourPoints = x_ImportBase.Contour(dictionary);
			Contour cont = new Contour();
			foreach (ContourPoint cp in contourPoints)
			{
				cont.AddContourPoint(cp);
			}
			obj.Polygon = cont;

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			obj.Modify();
			return obj;
		}

		/// <summary>
		/// Unknown surface types fall back to STEEL_FINISH.
		/// </summary>
		private static SurfaceTreatment.SurfaceTypeEnum SurfaceType(string val)
		{
			switch (val)
			{
				case "CONCRETE_FINISH":
					return SurfaceTreatment.SurfaceTypeEnum.CONCRETE_FINISH;
				case "SPECIAL_MIX":
					return SurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
				case "TILE_SURFACE":
					return SurfaceTreatment.SurfaceTypeEnum.TILE_SURFACE;
				case "STEEL_FINISH":
					return SurfaceTreatment.SurfaceTypeEnum.STEEL_FINISH;
			}
			return SurfaceTreatment.SurfaceTypeEnum.STEEL_FINISH;
		}

		/// <summary>
		/// Unknown colours fall back to RED.
		/// </summary>
		private static SurfaceTreatment.SurfaceColorEnum SurfaceColor(string val)
		{
			switch (val)
			{
				case "WHITE":
					return SurfaceTreatment.SurfaceColorEnum.WHITE;
				case "RED":
					return SurfaceTreatment.SurfaceColorEnum.RED;
				case "GREEN":
					return SurfaceTreatment.SurfaceColorEnum.GREEN;
				case "BLUE":
					return SurfaceTreatment.SurfaceColorEnum.BLUE;
				case "CYAN":
					return SurfaceTreatment.SurfaceColorEnum.CYAN;
				case "MAGENTA":
					return SurfaceTreatment.SurfaceColorEnum.MAGENTA;
				case "YELLOW":
					return SurfaceTreatment.SurfaceColorEnum.YELLOW;
			}
			return SurfaceTreatment.SurfaceColorEnum.RED;
		}

		private static ModelObject InsertGrid(Model model, Dictionary<string, string> dictionary)
		{
			Grid obj = new Grid();
			obj.Name = dictionary["Name"];
			obj.IsMagnetic = Convert.ToBoolean(dictionary["IsMagnetic"]);
			// Coordinate and label strings are copied as they are, without parsing.
			obj.CoordinateX = dictionary["Coordinate.X"];
			obj.CoordinateY = dictionary["Coordinate.Y"];
			obj.CoordinateZ = dictionary["Coordinate.Z"];
			obj.LabelX = dictionary["Label.X"];
			obj.LabelY = dictionary["Label.Y"];
			obj.LabelZ = dictionary["Label.Z"];
			obj.ExtensionLeftX = x_Utils.ToDouble(dictionary["Extension.LeftX"]);
			obj.ExtensionRightX = x_Utils.ToDouble(dictionary["Extension.RightX"]);
			obj.ExtensionLeftY = x_Utils.ToDouble(dictionary["Extension.LeftY"]);
			obj.ExtensionRightY = x_Utils.ToDouble(dictionary["Extension.RightY"]);
			obj.ExtensionLeftZ = x_Utils.ToDouble(dictionary["Extension.LeftZ"]);
			obj.ExtensionRightZ = x_Utils.ToDouble(dictionary["Extension.RightZ"]);
			x_ImportBase.Phase(obj, dictionary);

			// The grid is inserted while the work plane is the exported coordinate system, so its
			// coordinates are taken relative to it. The previous plane is restored afterwards.
			CoordinateSystem cs = new CoordinateSystem();
			x_ImportBase.CoordSys(cs.Origin, cs.AxisX, cs.AxisY, dictionary);
			WorkPlaneHandler wHandler = model.GetWorkPlaneHandler();
			TransformationPlane tPlane = wHandler.GetCurrentTransformationPlane();
			wHandler.SetCurrentTransformationPlane(new TransformationPlane(cs));

			obj.Insert();
			x_ImportBase.UserAttributes(obj, dictionary);
			obj.Modify();

			wHandler.SetCurrentTransformationPlane(tPlane);
			return obj;
		}
	}
}
