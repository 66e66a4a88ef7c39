/*
 * Checks the XML export through Window, as read back by Window.ReadFile into one flat record per
 * object whose keys join element and attribute names with dots, such as Position.Plane.Place. One
 * test exports the sample model under a shifted, turned work plane and compares the coordinate
 * system, the order of object kinds and each record's fields with fixed values. The other runs
 * Export with no model open and expects only the version message and no file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace ExportImport.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Takes key/value pairs given flat as key1, value1, key2, value2. Both sides are written
        /// as key=value so a failing assert names the field, and a key absent from the record
        /// compares as (none) instead of throwing. An odd argument count reads past the array's end
        /// and throws.
        /// </summary>
        static void Expect(Dictionary<string, string> record, params string[] keysAndValues)
        {
            for (int i = 0; i < keysAndValues.Length; i += 2)
                Assert.Equal(keysAndValues[i] + "=" + keysAndValues[i + 1], keysAndValues[i] + "=" + (record.ContainsKey(keysAndValues[i]) ? record[keysAndValues[i]] : "(none)"));
        }

        [Fact]
        public void ExportWritesEveryObjectWithItsValues()
        {
            // NewFolder gives a fresh folder and the Window opens a model there; SampleModel
            // supplies the Beam, PolyBeam and Plate whose IDs are used below.
            string folder = Window.NewFolder();
            Window window = new Window(folder);
            SampleModel model = new SampleModel();
            // AxisX here has length 2, yet the file holds 0 1 0: the current work plane is written
            // with unit axes and with its origin 100 200 300 as set.
            new Model().GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem
            {
                Origin = new Point(100, 200, 300), AxisX = new Vector(0, 2, 0), AxisY = new Vector(-1, 0, 0)
            }));
            window.FileBox = Path.Combine(folder, "export.xml");

            window.Export();

            Assert.Equal(new[] { "Done." }, window.Messages);
            CoordinateSystem cs;
            List<Dictionary<string, string>> records = window.ReadFile(out cs);
            Assert.Equal(new[] { 100.0, 200, 300, 0, 1, 0, -1, 0, 0 },
                new[] { cs.Origin.X, cs.Origin.Y, cs.Origin.Z, cs.AxisX.X, cs.AxisX.Y, cs.AxisX.Z, cs.AxisY.X, cs.AxisY.Y, cs.AxisY.Z });
            // One record per object, in this order of kinds; the record indexes below depend on
            // it.
            Assert.Equal(new[] { "Beam", "PolyBeam", "ContourPlate", "Fitting", "CutPlane", "BooleanPart", "BoltArray", "BoltXYList",
                "BoltCircle", "Weld", "PolygonWeld", "SurfaceTreatment", "Grid" }, records.Select(r => r["Object.Type"]));
            // Expected IDs are read from the inserted objects, so the test fixes no ID number.
            string beam = model.Beam.Identifier.ID.ToString(), poly = model.PolyBeam.Identifier.ID.ToString(), plate = model.Plate.Identifier.ID.ToString();
            foreach (Dictionary<string, string> record in records)
                Expect(record, "Phase.Name", "Phase 2", "Phase.Number", "2", "Phase.Comment", "second");
            // Only records other than fittings, cut planes and boolean parts are checked for the
            // CODE attribute.
            foreach (Dictionary<string, string> record in records.Where(r => !new[] { "Fitting", "CutPlane", "BooleanPart" }.Contains(r["Object.Type"])))
                Expect(record, "UserDefinedAttributes.CODE", "X1");

            // In user attribute names a space is written as -s-, so this key holds USER FIELD 1.
            // Start and end points form one string, the x y z of each joined by a slash.
            Expect(records[0], "Object.ID", beam, "Numbering.PartPrefix", "P", "Numbering.PartStartNumber", "10",
                "Numbering.AssemblyPrefix", "A", "Numbering.AssemblyStartNumber", "20", "Attributes.Name", "BEAM",
                "Attributes.Profile", "HEA300", "Attributes.Finish", "PAINT", "Attributes.Class", "3", "Attributes.Material", "S355",
                "StartEndPoints", "0 0 0/6000 0 0.5", "Position.Plane.Place", "LEFT", "Position.Plane.Offset", "5",
                "Position.Rotation.Place", "TOP", "Position.Rotation.Offset", "1.5", "Position.Depth.Place", "BEHIND",
                "Position.Depth.Offset", "2", "Offset.Begin.Dx", "10", "Offset.Begin.Dy", "0", "Offset.Begin.Dz", "0",
                "Offset.End.Dx", "0", "Offset.End.Dy", "0", "Offset.End.Dz", "-3", "DeformingData.Angle", "1",
                "DeformingData.Angle2", "2", "DeformingData.Cambering", "3", "DeformingData.Shortening", "4",
                "UserDefinedAttributes.USER-s-FIELD-s-1", "Beam");
            // Each contour point and each chamfer ends with a slash; a chamfer is its type
            // followed by four numbers, and here the second point carries a rounding of 50.
            Expect(records[1], "Object.ID", poly, "Attributes.Profile", "IPE200", "Position.Rotation.Place", "BELOW",
                "Contour.Points", "0 0 0/1000 0 0/1000 1000 0/",
                "Contour.Chamfers", "CHAMFER_NONE 0 0 0 0/CHAMFER_ROUNDING 50 0 0 0/CHAMFER_NONE 0 0 0 0/");
            Expect(records[2], "Object.ID", plate, "Attributes.Name", "PLATE", "Position.Depth.Place", "FRONT", "Position.Depth.Offset", "7",
                "Contour.Points", "0 0 0/2000 0 0/2000 1500 0/0 1500 0/",
                "Contour.Chamfers", "CHAMFER_NONE 0 0 0 0/CHAMFER_LINE 20 30 0 0/CHAMFER_NONE 0 0 0 0/CHAMFER_NONE 0 0 0 0/");
            // Fitting and cut plane records name their part by ID and give the plane as an origin
            // and two axes.
            Expect(records[3], "Part", beam, "CoordinateSystem.Origin", "5900 0 0", "CoordinateSystem.AxisX", "0 1 0", "CoordinateSystem.AxisY", "0 0 1");
            Expect(records[4], "Part", beam, "CoordinateSystem.Origin", "100 0 0", "CoordinateSystem.AxisX", "0 0 1", "CoordinateSystem.AxisY", "0 1 0");
            // The boolean's operative part is written inline with the same attribute, numbering,
            // position, offset and deforming fields as a beam, plus its own user attribute.
            Expect(records[5], "Part", plate, "BooleanType", "BOOLEAN_CUT", "OperativePart.Type", "Beam", "Attributes.Name", "CUTPART",
                "Attributes.Profile", "D100", "Attributes.Material", "ANTIMATERIAL", "Numbering.PartPrefix", "0",
                "StartEndPoints", "500 500 -50/900 500 -50", "Position.Depth.Place", "MIDDLE", "Offset.End.Dx", "0",
                "DeformingData.Angle", "0", "UserDefinedAttributes.CUT-s-NOTE", "hole");
            // Bolt distance lists have a space after every value. ConnectedParts names the part
            // bolted to first and the bolted part second, as ImportTests reads 12 11, then any
            // further parts.
            Expect(records[6], "ConnectedParts", beam + " " + plate + " " + poly, "BoltGroup.ListX", "50 70 ", "BoltGroup.ListY", "80 ",
                "Attributes.Size", "20", "Attributes.Standard", "7990", "Attributes.Type", "BOLT_TYPE_WORKSHOP",
                "Attributes.CutLength", "60", "Attributes.ExtraLength", "5", "Attributes.Bolt", "True",
                "Hole.Tolerance", "2", "Hole.HoleType", "HOLE_TYPE_OVERSIZED", "Hole.SlottedHoleX", "10",
                "Hole.RotateSlots", "ROTATE_SLOTS_PARALLEL", "Position.Rotation.Place", "BACK", "Offset.End.Dy", "15",
                "StartEndPoints", "100 0 0/300 0 0", "Structure.Nut1", "True", "Structure.Washer3", "True", "Structure.Hole5", "True",
                "Structure.Hole1", "False");
            Expect(records[7], "ConnectedParts", beam + " " + plate, "BoltGroup.ListX", "0 ", "BoltGroup.ListY", "35.5 ", "Attributes.Size", "16");
            // The bolt circle's two values have no trailing space, unlike the lists of the bolt
            // array and the XY list.
            Expect(records[8], "BoltGroup.ListX", "6", "BoltGroup.ListY", "120", "Attributes.Size", "24");
            Expect(records[9], "ConnectedParts", beam + " " + plate, "Attributes.Position", "WELD_POSITION_MINUS_Y",
                "AboveLine.Finish", "WELD_FINISH_SMOOTH_TRANSITION", "Information.ProcessType", "WELD_PROCESS_EGW",
                "AboveLine.Type", "WELD_TYPE_BEVEL_BACKING", "BelowLine.IncrementAmount", "3", "BelowLine.Finish", "WELD_FINISH_GRIND");
            // Polygon weld points are separated by a slash with a space on each side, a trailing
            // one included, and keep fractions such as 0.25.
            Expect(records[10], "ConnectedParts", beam + " " + plate, "Polygon", "0 0 0 / 100 0 0.25 / ");
            Expect(records[11], "Part", plate, "Attributes.Name", "SURFACE", "Attributes.Type", "TILE_SURFACE",
                "Attributes.TypeName", "TILE", "Attributes.Thickness", "2.5", "Attributes.Material", "TILE1", "Attributes.Class", "6",
                "Attributes.Color", "GREEN", "Attributes.CutByFatherBooleans", "True", "StartEndPoints", "0 0 0/2000 0 0",
                "Contour.Points", "0 0 0/2000 0 0/2000 1500 0/", "Contour.Chamfers", "CHAMFER_NONE 0 0 0 0/CHAMFER_NONE 0 0 0 0/CHAMFER_NONE 0 0 0 0/");
            Expect(records[12], "Name", "GRID A", "IsMagnetic", "True", "Coordinate.X", "0 4000", "Coordinate.Y", "0 6000",
                "Coordinate.Z", "0 3000", "Label.X", "A B", "Label.Y", "1 2", "Label.Z", "+0 +3000", "Extension.LeftX", "100",
                "Extension.RightX", "200", "Extension.LeftY", "300", "Extension.RightY", "400", "Extension.LeftZ", "450",
                "Extension.RightZ", "500", "CoordinateSystem.Origin", "1000 2000 0", "CoordinateSystem.AxisX", "1 0 0",
                "CoordinateSystem.AxisY", "0 1 0");
        }

        [Fact]
        public void ExportWithoutAModelShowsTheVersionMessage()
        {
            // A null folder leaves no model open, so Export gives the version message and writes
            // no file.
            Window window = new Window(null);
            window.FileBox = Path.Combine(Window.NewFolder(), "export.xml");
            window.Export();
            Assert.Equal(new[] { "Version Tekla and versions this app doesn't match.\nChoose Export-Import the same version like a running Tekla" }, window.Messages);
            Assert.False(File.Exists(window.FileBox));
        }
    }
}
