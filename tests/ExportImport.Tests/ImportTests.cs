/*
 * Tests Import through Window on XML files in the export format. A hand-written file with a
 * column, its base plate, a cut at the column's top, a bolt array and a weld is imported, and the
 * rebuilt objects are checked by value and by reference, since links between objects are stored as
 * the file's IDs. Further tests cover an export-import-export round trip, the ImportUDA switch, a
 * failing object, end tags and bad model or file input. Each test imports into a new folder, and
 * ModelObjects reads the model the latest Window opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace ExportImport.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Shared by the beam, the plate and the bolt array; string.Replace changes every
        /// occurrence, so the end-tag test rewrites all three.
        /// </summary>
        const string Position = "<Position><Plane Place=\"RIGHT\" Offset=\"1\" /><Rotation Place=\"BACK\" Offset=\"0\" /><Depth Place=\"BEHIND\" Offset=\"0\" /></Position>";
        /// <summary>
        /// The End Dz of 25 comes back on the beam as EndPointOffset.Dz.
        /// </summary>
        const string Offset = "<Offset><Begin Dx=\"0\" Dy=\"0\" Dz=\"0\" /><End Dx=\"0\" Dy=\"0\" Dz=\"25\" /></Offset>";
        /// <summary>
        /// Weld line fields without Size, which AboveLine and BelowLine each put in front, so the
        /// two lines differ only in size, 8 and 5.
        /// </summary>
        const string Line = "Prefix=\"\" Type=\"WELD_TYPE_FILLET\" Angle=\"0\" Contour=\"WELD_CONTOUR_NONE\" Finish=\"WELD_FINISH_NONE\" RootFace=\"0\" "
            + "EffectiveThroat=\"0\" RootOpening=\"0\" IncrementAmount=\"0\" Length=\"0\" Pitch=\"0\"";

        /// <summary>
        /// A column on a base plate, cut at its top, bolted and welded to the plate.
        /// </summary>
        const string File = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Model Name=\"M\">"
            + "<CoordinateSystem><Origin>0 0 0</Origin><AxisX>1 0 0</AxisX><AxisY>0 1 0</AxisY></CoordinateSystem>"
            + "<Object ID=\"11\" Type=\"Beam\"><Numbering PartPrefix=\"C\" PartStartNumber=\"1\" AssemblyPrefix=\"CA\" AssemblyStartNumber=\"100\" />"
            + "<Attributes Name=\"COLUMN\" Profile=\"HEB200\" Finish=\"\" Class=\"2\" Material=\"S235\" /><StartEndPoints>0 0 0/0 0 3000</StartEndPoints>"
            + Offset + Position + "<DeformingData Angle=\"0\" Angle2=\"0\" Cambering=\"0\" Shortening=\"0\" />"
            + "<Phase Name=\"P1\" Number=\"1\" Comment=\"c\" /><UserDefinedAttributes NOTE-s-1=\"n\" /></Object>"
            + "<Object ID=\"12\" Type=\"ContourPlate\"><Numbering PartPrefix=\"B\" PartStartNumber=\"1\" AssemblyPrefix=\"\" AssemblyStartNumber=\"1\" />"
            + "<Attributes Name=\"BASE\" Profile=\"PL30\" Finish=\"\" Class=\"1\" Material=\"S235\" /><Contour>"
            + "<Points>-200 -200 0/200 -200 0/200 200 0/-200 200 0</Points>"
            + "<Chamfers>CHAMFER_NONE 0 0 0 0/CHAMFER_NONE 0 0 0 0/CHAMFER_ARC 10 0 0 0/CHAMFER_NONE 0 0 0 0</Chamfers></Contour>" + Position + "</Object>"
            + "<Object ID=\"13\" Type=\"CutPlane\"><Part>11</Part>"
            + "<CoordinateSystem><Origin>0 0 2900</Origin><AxisX>1 0 0</AxisX><AxisY>0 1 0</AxisY></CoordinateSystem></Object>"
            + "<Object ID=\"14\" Type=\"BoltArray\"><ConnectedParts>12 11</ConnectedParts>"
            + "<Attributes Size=\"20\" Standard=\"7990\" Type=\"BOLT_TYPE_SITE\" ConnectAssemblies=\"True\" CutLength=\"50\" ExtraLength=\"0\" Length=\"0\" Bolt=\"True\" />"
            + "<BoltGroup ListX=\"100 \" ListY=\"100 50 \" />"
            + "<Hole Tolerance=\"2\" HoleType=\"HOLE_TYPE_OVERSIZED\" SlottedHoleX=\"0\" SlottedHoleY=\"0\" RotateSlots=\"ROTATE_SLOTS_ODD\" />"
            + Position + Offset + "<Structure Nut1=\"True\" Nut2=\"False\" Washer1=\"True\" Washer2=\"False\" Washer3=\"False\" "
            + "Hole1=\"True\" Hole2=\"True\" Hole3=\"True\" Hole4=\"True\" Hole5=\"False\" /><StartEndPoints>-150 0 0/150 0 0</StartEndPoints></Object>"
            + "<Object ID=\"15\" Type=\"Weld\"><ConnectedParts>11 12</ConnectedParts>"
            + "<AboveLine Size=\"8\" " + Line + " /><BelowLine Size=\"5\" " + Line + " />"
            + "<Attributes AroundWeld=\"True\" ShopWeld=\"True\" Position=\"WELD_POSITION_PLUS_X\" ConnectAssemblies=\"False\" Placement=\"PLACEMENT_AUTO\" Preparation=\"PREPARATION_NONE\" />"
            + "<Information NDTInspection=\"WELD_NDT_INSPECTION_NONE\" ElectrodeClassification=\"WELD_ELECTRODE_CLASSIFICATION_NONE\" "
            + "ElectrodeStrength=\"0\" ElectrodeCoefficient=\"1\" ProcessType=\"WELD_PROCESS_SMAW\" ReferenceText=\"\" /></Object></Model>";

        /// <summary>
        /// Opens the model in folder, or none for null, sets the file and the UDA switch and runs
        /// Import; the window is returned for its Messages.
        /// </summary>
        static Window ImportInto(string folder, string file, bool importUDA)
        {
            Window window = new Window(folder);
            window.FileBox = file;
            window.ImportUDA = importUDA;
            window.Import();
            return window;
        }

        /// <summary>
        /// Writes text to file.xml in a new folder and returns the path; System.IO.File is spelled
        /// out because the File constant hides the type name here.
        /// </summary>
        static string Write(string text)
        {
            string path = Path.Combine(Window.NewFolder(), "file.xml");
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Lists the open model's objects in the order the enumerator yields them; the tests rely
        /// on it returning every kind of object.
        /// </summary>
        static List<ModelObject> ModelObjects()
        {
            ModelObjectEnumerator objects = new Model().GetModelObjectSelector().GetAllObjectsWithType(new[] { typeof(ModelObject) });
            List<ModelObject> list = new List<ModelObject>();
            while (objects.MoveNext())
                list.Add(objects.Current);
            return list;
        }

        [Fact]
        public void ImportRebuildsTheObjectsOnTheirNewParts()
        {
            string folder = Window.NewFolder();
            Window window = ImportInto(folder, Write(File), true);

            Assert.Equal(new[] { "Done." }, window.Messages);
            // The import commits the model, which leaves model.xml in its folder.
            Assert.True(System.IO.File.Exists(Path.Combine(folder, "model.xml")));
            List<ModelObject> objects = ModelObjects();
            Assert.Equal(new[] { "Beam", "ContourPlate", "CutPlane", "BoltArray", "Weld" }, objects.Select(o => o.GetType().Name));
            Beam beam = (Beam)objects[0];
            ContourPlate plate = (ContourPlate)objects[1];
            // Traces the beam: prefix C and assembly start 100 from Numbering, EndPoint.Z 3000
            // from 0 0 0/0 0 3000, RIGHT 1, BACK and BEHIND from Position, and Dz 25 from the End
            // offset.
            Assert.Equal("COLUMN HEB200 S235 C 100 3000 RIGHT 1 BACK BEHIND 25",
                string.Join(" ", beam.Name, beam.Profile.ProfileString, beam.Material.MaterialString, beam.PartNumber.Prefix,
                    beam.AssemblyNumber.StartNumber, beam.EndPoint.Z, beam.Position.Plane, beam.Position.PlaneOffset,
                    beam.Position.Rotation, beam.Position.Depth, beam.EndPointOffset.Dz));
            Phase phase;
            Assert.True(beam.GetPhase(out phase));
            Assert.Equal("P1 1 c", phase.PhaseName + " " + phase.PhaseNumber + " " + phase.PhaseComment);
            Assert.Equal("BASE PL30 BEHIND", plate.Name + " " + plate.Profile.ProfileString + " " + plate.Position.Depth);
            // Each point takes the chamfer at the same slash-separated position in Chamfers, so
            // the third point gets CHAMFER_ARC.
            Assert.Equal("-200 -200 CHAMFER_NONE/200 -200 CHAMFER_NONE/200 200 CHAMFER_ARC/-200 200 CHAMFER_NONE",
                string.Join("/", plate.Contour.ContourPoints.Cast<ContourPoint>().Select(p => p.X + " " + p.Y + " " + p.Chamfer.Type)));

            CutPlane cut = (CutPlane)objects[2];
            // Part 11 is the beam's ID in the file; the import maps it to the beam it created, and
            // Assert.Same checks it is that very instance.
            Assert.Same(beam, cut.Father);
            Assert.Equal(2900, cut.Plane.Origin.Z);
            BoltArray bolt = (BoltArray)objects[3];
            // ConnectedParts 12 11: the first ID becomes PartToBoltTo, the plate, and the second
            // PartToBeBolted, the beam.
            Assert.Same(plate, bolt.PartToBoltTo);
            Assert.Same(beam, bolt.PartToBeBolted);
            // ListX of 100 with its trailing space gives one distance; ListY 100 50 gives two,
            // index 1 being 50; the positions -150 and 150 come from StartEndPoints.
            Assert.Equal("20 HOLE_TYPE_OVERSIZED 1 100 2 50 -150 150", string.Join(" ", bolt.BoltSize, bolt.HoleType,
                bolt.GetBoltDistXCount(), bolt.GetBoltDistX(0), bolt.GetBoltDistYCount(), bolt.GetBoltDistY(1), bolt.FirstPosition.X, bolt.SecondPosition.X));
            Weld weld = (Weld)objects[4];
            // ConnectedParts 11 12 makes the beam the main object and the plate the secondary one.
            Assert.Same(beam, weld.MainObject);
            Assert.Same(plate, weld.SecondaryObject);
            Assert.Equal("8 5 WELD_POSITION_PLUS_X WELD_PROCESS_SMAW True", string.Join(" ", weld.SizeAbove, weld.SizeBelow, weld.Position, weld.ProcessType, weld.AroundWeld));
        }

        [Fact]
        public void ExportImportExportGivesTheSameRecords()
        {
            string first = Window.NewFolder(), second = Window.NewFolder();
            Window exported = new Window(first);
            new SampleModel();
            exported.FileBox = Path.Combine(first, "export.xml");
            exported.Export();

            Assert.Equal(new[] { "Done." }, ImportInto(second, exported.FileBox, true).Messages);
            // Opening another model and this one again reads it from the file that the import committed.
            new Window(Window.NewFolder());
            Window again = new Window(second);
            again.FileBox = Path.Combine(second, "again.xml");
            again.Export();

            CoordinateSystem cs;
            List<Dictionary<string, string>> before = exported.ReadFile(out cs), after = again.ReadFile(out cs);
            Assert.Equal(before.Count, after.Count);
            // Pairs records by position, mapping each re-exported ID to the first export's ID;
            // both exports must list objects in the same order, and a repeated ID makes
            // ToDictionary throw.
            Dictionary<string, string> ids = Enumerable.Range(0, before.Count).ToDictionary(i => after[i]["Object.ID"], i => before[i]["Object.ID"]);
            // Never inserted; used only for their default values.
            ContourPlate plate = new ContourPlate();
            Weld weld = new Weld();
            for (int i = 0; i < before.Count; i++)
            {
                Dictionary<string, string> record = after[i];
                // What the import leaves unset stays at the model's defaults.
                if (record["Object.Type"] == "ContourPlate")
                {
                    // The plate's plane and rotation come back as a new plate's defaults; after
                    // that check the first export's values are copied in so the full comparison
                    // can pass.
                    Assert.Equal(plate.Position.Plane.ToString(), record["Position.Plane.Place"]);
                    Assert.Equal(plate.Position.Rotation.ToString(), record["Position.Rotation.Place"]);
                    record["Position.Plane.Place"] = before[i]["Position.Plane.Place"];
                    record["Position.Rotation.Place"] = before[i]["Position.Rotation.Place"];
                }
                // Holds for Weld and PolygonWeld records alike: the above-line increment comes
                // back as a new Weld's default and is then restored.
                if (record.ContainsKey("AboveLine.IncrementAmount"))
                {
                    Assert.Equal(weld.IncrementAmountAbove.ToString(), record["AboveLine.IncrementAmount"]);
                    record["AboveLine.IncrementAmount"] = before[i]["AboveLine.IncrementAmount"];
                }
                // IDs differ between the two models, so each ID in these fields, every one of a
                // ConnectedParts list included, is mapped back; an ID missing from ids throws
                // KeyNotFoundException.
                foreach (string key in new[] { "Object.ID", "Part", "ConnectedParts" }.Where(record.ContainsKey))
                    record[key] = string.Join(" ", record[key].Split(' ').Select(id => ids[id]));
                // Sorting by key makes the comparison ignore the order of fields.
                Assert.Equal(before[i].OrderBy(p => p.Key), record.OrderBy(p => p.Key));
            }
        }

        [Fact]
        public void UserDefinedAttributesOnlyWhileImportUDAIsTicked()
        {
            string file = Write(File);
            ImportInto(Window.NewFolder(), file, false);
            // GetAllUserProperties adds to the table, so one table collects every object's
            // properties and must stay empty when ImportUDA is off.
            Hashtable values = new Hashtable();
            foreach (ModelObject modelObject in ModelObjects())
                modelObject.GetAllUserProperties(ref values);
            Assert.Empty(values);

            ImportInto(Window.NewFolder(), file, true);
            // Index 0 is the column, whose NOTE-s-1 attribute becomes the property NOTE 1; the
            // table was empty, so it holds only that entry.
            ModelObjects()[0].GetAllUserProperties(ref values);
            Assert.Equal("NOTE 1=n", string.Join(",", values.Keys.Cast<string>().Select(k => k + "=" + values[k])));
        }

        [Fact]
        public void FailingObjectIsNamedAndTheRestGoOn()
        {
            // Dropping Tolerance from the bolt's Hole element makes object 14 fail.
            Window window = ImportInto(Window.NewFolder(), Write(File.Replace("Tolerance=\"2\" ", "")), true);

            // The message names the ID from the file, and no Done. follows it.
            Assert.Equal(new[] { "Can't insert object with ID 14, find it at exported model and fix it by yourself.\n" }, window.Messages);
            // Objects before and after the failing one are still inserted, the weld included.
            Assert.Equal(new[] { "Beam", "ContourPlate", "CutPlane", "Weld" }, ModelObjects().Select(o => o.GetType().Name));
        }

        [Fact]
        public void ElementsWithEndTagsReadAsEmptyOnes()
        {
            // The Plane element gets an end tag in place of the self-closing form; the Rotation
            // element after it must still be read, so the beam keeps BACK.
            Window window = ImportInto(Window.NewFolder(), Write(File.Replace("Offset=\"1\" />", "Offset=\"1\"></Plane>")), true);

            Assert.Equal(new[] { "Done." }, window.Messages);
            Assert.Equal("BACK", ((Beam)ModelObjects()[0]).Position.Rotation.ToString());
        }

        [Fact]
        public void ImportChecksTheModelAndTheFile()
        {
            string file = Write(File);
            // With no model open only the version message appears, although the file exists.
            Assert.Equal(new[] { "Version Tekla and versions this app doesn't match.\nChoose Export-Import the same version like a running Tekla" },
                ImportInto(null, file, true).Messages);
            string folder = Window.NewFolder();
            Assert.Equal(new[] { "File doesn't exist." }, ImportInto(folder, file + ".missing", true).Messages);
            // An unclosed root element gives one message other than Done.; its text is not pinned.
            Assert.NotEqual("Done.", Assert.Single(ImportInto(folder, Write("<Model>"), true).Messages));
            // Reads the model in folder, the last one opened, so neither bad import left objects
            // there.
            Assert.Empty(ModelObjects());
        }
    }
}
