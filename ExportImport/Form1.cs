/*
 * Drives a desktop window that copies a running Tekla Structures model to an XML file and builds
 * objects back from such a file. The Export and Import buttons copy the file path into fields on
 * the UI thread, and Import also copies the UDA checkbox. Both then start one BackgroundWorker,
 * whose DoWork picks Export or Import by whether an argument was passed. Export walks the model in
 * three type groups and hands each object to the x_Export writers. Import reads the model
 * coordinate system first, then flattens each Object element into a dotted-key dictionary for
 * x_Import.Insert, collecting failures in f_message for the completion handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Xml;
using Tekla.Structures.Model;

namespace ExportImport
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Connection to the running model; each button click replaces it, so every run checks the
        /// connection anew.
        /// </summary>
        private Model f_model;
        /// <summary>
        /// Top of the progress scale, copied from progressBar1.Maximum so the worker code can
        /// compute progress steps without reading the control.
        /// </summary>
        private int f_maxProgres;
        /// <summary>
        /// Text collected during a run and shown by backgroundWorker1_RunWorkerCompleted, which
        /// then empties it; while it is empty the user sees "Done." instead.
        /// </summary>
        private string f_message = "";
        /// <summary>
        /// Checkbox state captured in button1_Click and handed to x_ImportBase.ImportUDA when
        /// Import starts.
        /// </summary>
        private bool f_importUDA;
        /// <summary>
        /// File box text copied on the UI thread before the worker starts, for the same reason.
        /// </summary>
        private string f_fileName;

        public Form1()
        {
            InitializeComponent();
            f_maxProgres = progressBar1.Maximum;
            f_model = new Model();
            // When a model is open, the default path is the model folder plus the dialog's
            // FileName and DefaultExt, giving <model folder>\ImportExport.xml; otherwise the box
            // starts empty.
            if (f_model.GetConnectionStatus())
                textBox1.Text = f_model.GetInfo().ModelPath + @"\" + openFileDialog1.FileName + "." + openFileDialog1.DefaultExt;
        }

        #region GUI methods

        private void button3_Click(object sender, EventArgs e)
        {
            // Starts the browser in the folder of the current path; CheckFileExists is off for
            // this dialog, so a new file name can be picked for export.
            if (textBox1.Text != "")
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(textBox1.Text);

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                textBox1.Text = openFileDialog1.FileName;  
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Export does not check that the file exists, since the XmlTextWriter in Export
            // creates or overwrites it.
            f_model = new Model();
            f_fileName = textBox1.Text;
            // Any non-null argument to RunWorkerAsync selects Export in backgroundWorker1_DoWork;
            // the IsBusy check keeps a second click from starting another run while one is going.
            if (!f_model.GetConnectionStatus())
                MessageBox.Show(this, "Version Tekla and versions this app doesn't match.\nChoose Export-Import the same version like a running Tekla");
            else if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync(new object());
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // button1_Click starts the worker without an argument, so e.Argument is null and
            // Import runs; button2_Click passes a dummy object to pick Export.
            if (e.Argument != null)
                Export();
            else
                Import();

        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values at or above the maximum are dropped rather than assigned, since
            // ProgressBar.Value throws outside Minimum..Maximum; the worker's int cast truncates,
            // so a total of 1999.6 shows as 1999.
            if (e.ProgressPercentage < f_maxProgres)
                progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception escaping DoWork arrives here as e.Error and is shown together with any
            // per-object messages Import gathered.
            if (e.Error != null)
                f_message += e.Error.Message;
            if (f_message != "")
            {
                MessageBox.Show(f_message);
                f_message = "";
            }
            else
                MessageBox.Show(this, "Done.");
            // Resets the bar so the next run starts from empty.
            progressBar1.Value = progressBar1.Minimum;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            f_model = new Model();
            // Read here because the worker thread must not touch the checkbox or the file box.
            f_importUDA = checkBox_ImportUDA.Checked;
            f_fileName = textBox1.Text;

            // File.Exists is checked only for import; the worker reads the path from f_fileName,
            // which was copied above from the same box.
            if (!f_model.GetConnectionStatus())
                MessageBox.Show(this, "Version Tekla and versions this app doesn't match.\nChoose Export-Import the same version like a running Tekla");
            else if (!File.Exists(textBox1.Text))
                MessageBox.Show(this, "File doesn't exist.");
            else if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://pellerio.com");
        }
        #endregion

        #region Export

        private void Export()
        {
            // Running total shared through ref by the three group exports, so each one continues
            // from where the previous one stopped.
            double currProgress = 0;        
            XmlTextWriter xml = new XmlTextWriter(f_fileName, Encoding.UTF8);
            xml.Formatting = Formatting.Indented;
            
            xml.WriteStartDocument();
            xml.WriteStartElement("Model");
            ModelInfo mi = f_model.GetInfo();
            xml.WriteAttributeString("Name", mi.ModelName);

            // The coordinate system is written before any object because Import reads it with
            // ModelCoordSys before it starts looking for Object elements.
            x_ExportBase.WriteCoordSys( f_model ,xml);
            
            // The groups split the scale 20/20/60: with a maximum of 10000, parts fill 0–2000,
            // cuts and fittings 2000–4000, and the rest 4000–10000. Objects land in the file in
            // this order, which is the order Import inserts them.
            PartExport(0.2 * f_maxProgres, ref currProgress, xml);
            BooleanExport(0.2 * f_maxProgres, ref currProgress, xml);
            OtherExport(0.6 * f_maxProgres, ref currProgress, xml);
            xml.WriteEndElement();

            xml.WriteEndDocument();
            xml.Close();
        }

        private void PartExport(double progresRange, ref double currProgres, XmlTextWriter xml)
        {           
            Type[] types = new Type[] { typeof(Part) };
            ModelObjectEnumerator moe = f_model.GetModelObjectSelector().GetAllObjectsWithType(types);
            // Progress step per object: a range of 2000 over 4 parts gives 500 per part.
            double toProgress = progresRange / moe.GetSize();
            while (moe.MoveNext())
            {
                ModelObject obj = moe.Current;
                // Each object has its own try, so a failing writer shows the exception and the
                // loop moves on to the next object; progress still advances for it.
                try
                {
                    // The checks are separate ifs, not else-if, so an object matching more than
                    // one listed class is written once per match.
                    if (obj is Beam)
                        x_ExportPart.WriteBeam(obj as Beam, xml);
                    if (obj is PolyBeam)
                        x_ExportPart.WritePolyBeam(obj as PolyBeam, xml);
                    if (obj is ContourPlate)
                        x_ExportPart.WriteCountorPlate(obj as ContourPlate, xml);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                currProgres += toProgress;
                backgroundWorker1.ReportProgress((int)currProgres);
            }
        }

        private void BooleanExport(double progresRange, ref double currProgres, XmlTextWriter xml)
        {
            Type[] types = new Type[] { typeof(Fitting), typeof(CutPlane), typeof(BooleanPart) };
            ModelObjectEnumerator moe = f_model.GetModelObjectSelector().GetAllObjectsWithType(types);
            double toProgress = progresRange / moe.GetSize();

            while (moe.MoveNext())
            {
                ModelObject obj = moe.Current;
                try
                {
                    if (obj is Fitting)
                        x_ExportFitting.WriteFitting(obj as Fitting, xml);
                    if (obj is CutPlane)
                        x_ExportFitting.WriteCutPlane(obj as CutPlane, xml);
                    if (obj is BooleanPart)
                        x_ExportPart.WriteBooleanPart(obj as BooleanPart, xml);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                currProgres += toProgress;
                backgroundWorker1.ReportProgress((int)currProgres);
            }
        }

        private void OtherExport(double progresRange, ref double currProgres, XmlTextWriter xml)
        {
            Type[] types = new Type[] {typeof(BoltGroup), typeof(Weld), typeof(PolygonWeld), typeof(SurfaceTreatment), typeof(Grid) };
            ModelObjectEnumerator moe = f_model.GetModelObjectSelector().GetAllObjectsWithType(types);
            double toProgress = progresRange / moe.GetSize();

            while (moe.MoveNext())
            {
                ModelObject obj = moe.Current;

                try
                {
                    if (obj is BoltGroup)
                        x_ExportBolt.WriteBolt(obj as BoltGroup, xml);
                    // Weld and PolygonWeld are selected as separate types, but both go through
                    // this single BaseWeld branch, where x_ExportWeld tells them apart.
                    if (obj is BaseWeld)
                        x_ExportWeld.WriteWeld(obj as BaseWeld, xml);
                    if (obj is SurfaceTreatment)
                        x_ExportPart.WriteSurfaceTreatment(obj as SurfaceTreatment, xml);
                    if (obj is Grid)
                        x_ExportBase.WriteGrid(obj as Grid, xml);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                currProgres += toProgress;
                backgroundWorker1.ReportProgress((int)currProgres);
            }
        }
        #endregion
        #region Import

        private void Import()
        {
            // Set before any Insert call so every object in this run sees the same UDA choice.
            x_ImportBase.ImportUDA = f_importUDA;

            XmlDocument xmlD = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            xmlD.XmlResolver = null;
            xmlD.Load(f_fileName);
            // The file is read twice: this DOM pass only counts Object children of the root for
            // the progress step, e.g. 50 objects give 10000 / 50 = 200 per step, while the import
            // itself streams with XmlReader below.
            double numOfObj = xmlD.DocumentElement.SelectNodes(x_Names.Object).Count;
            // With no Object elements the bar does not move.
            double toProgress = numOfObj > 0 ? f_maxProgres / numOfObj : 0;      
            double currProgress = 0;

            XmlReaderSettings readerSetting = new XmlReaderSettings();
            readerSetting.IgnoreWhitespace = true;
            // IgnoreWhitespace stops the reader from returning the indentation written by Export
            // as separate nodes, so the loops below see fewer nodes.
            XmlReader xmlReader = XmlReader.Create(f_fileName,readerSetting);
        
            // Consumes the reader up to the end of the first CoordinateSystem element; the loop
            // below resumes after it, so only Object elements that follow the coordinate system in
            // the file are imported, as Export writes them.
            Tekla.Structures.Geometry3d.CoordinateSystem modelCS = ModelCoordSys(xmlReader);
            WorkPlaneHandler wph = f_model.GetWorkPlaneHandler();
            // The current work plane is saved here and set back after the loop, so a completed
            // import leaves the user's plane as it was.
            TransformationPlane temp = wph.GetCurrentTransformationPlane();
            TransformationPlane empty = new TransformationPlane();
            // The global plane is set first, then the plane of the exported coordinate system, so
            // coordinates read from the file are taken relative to modelCS.
            wph.SetCurrentTransformationPlane(empty);
            wph.SetCurrentTransformationPlane(new TransformationPlane(modelCS));

            // One int-to-int map shared by every x_Import.Insert call in this run, so entries made
            // while inserting one object stay available to later ones.
            Dictionary<int, int> identify = new Dictionary<int, int>();
            
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == x_Names.Object)
                {
                    Dictionary<string, string> dict = GetOneBlock(xmlReader);
                    try
                    {
                        // A failing insert is caught per object so the rest of the file still
                        // imports; it is reported through f_message only when the block has an
                        // Object.ID key, otherwise it passes without notice.
                        x_Import.Insert(f_model, dict, identify);
                    }
                    catch
                    {
                        if(dict.ContainsKey("Object.ID"))
                            f_message += "Can't insert object with ID " + dict["Object.ID"] + ", find it at exported model and fix it by yourself.\n";
                    }
                }
                                
                // The step is added for each node the outer loop reads, including nodes outside
                // Object blocks such as the closing Model tag, so the total can pass the maximum;
                // ProgressChanged drops those values.
                currProgress += toProgress;
                backgroundWorker1.ReportProgress((int)currProgress);
            }
            xmlReader.Close();
            wph.SetCurrentTransformationPlane(temp);
            f_model.CommitChanges();
        }

        /// <summary>
        /// Collects the text of each child of CoordinateSystem under keys such as
        /// "CoordinateSystem.&lt;child name&gt;", then hands the new system's Origin, AxisX and
        /// AxisY together with that map to x_ImportBase.CoordSys and returns the system. Without a
        /// CoordinateSystem element the reader runs to the end of the file and a default system is
        /// returned.
        /// </summary>
        private Tekla.Structures.Geometry3d.CoordinateSystem ModelCoordSys(XmlReader xml)
        {
            Tekla.Structures.Geometry3d.CoordinateSystem modelCoordSys = new Tekla.Structures.Geometry3d.CoordinateSystem();

            Dictionary<string, string> dict = new Dictionary<string, string>();

            string startElement = "";
            string parentElement = "";
            
            while (xml.Read())
            {
                switch (xml.NodeType)
                {
                    case XmlNodeType.Element:
                        startElement = xml.Name;
                        if( xml.Name == "CoordinateSystem")
                            parentElement = xml.Name;
                        break;

                    case XmlNodeType.Text:
                        // Text before the CoordinateSystem start tag is ignored; Dictionary.Add
                        // throws on a repeated child name, and that exception ends the worker and
                        // reaches RunWorkerCompleted as e.Error.
                        if (parentElement != "")
                            dict.Add(parentElement + "." + startElement, xml.Value);
                        break;

                    case XmlNodeType.EndElement:
                        if (xml.Name == "CoordinateSystem")
                        {
                            x_ImportBase.CoordSys(modelCoordSys.Origin, modelCoordSys.AxisX, modelCoordSys.AxisY, dict);
                            return modelCoordSys;
                        }
                        break;
                }
            }
            return modelCoordSys;
        }

        /// <summary>
        /// Flattens one Object element, with the reader on its start tag, into dotted-path keys.
        /// Attributes of a child at path p go under "p.&lt;child&gt;.&lt;attr&gt;", and text goes
        /// under the element path. For example, &lt;Attributes Size="20"/&gt; directly under Object
        /// gives "Attributes.Size"=20, and &lt;ConnectedParts&gt;12 15&lt;/ConnectedParts&gt; gives
        /// "ConnectedParts"="12 15". Returns at the Object end tag.
        /// </summary>
        private Dictionary<string, string> GetOneBlock(XmlReader xml)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string path = "";

            if (xml.HasAttributes)
                SetAttributes(dict, "", xml);

            while (xml.Read())
            {
                switch (xml.NodeType)
                {
                    case XmlNodeType.Element:
                        // odstupuje se o uroven nize; an empty element has no end tag, so it adds
                        // no level
                        bool isEmpty = xml.IsEmptyElement;
                        // The name and emptiness are read before SetAttributes, which moves the
                        // reader onto the attributes, where Name and IsEmptyElement no longer
                        // describe the element.
                        string element = path != "" ? path + "." + xml.Name : xml.Name;
                        if (xml.HasAttributes)
                            SetAttributes(dict, path, xml);
                        if (!isEmpty)
                            path = element;
                        break;

                    case XmlNodeType.Text:
                        if (!dict.ContainsKey(path))        // linked parts value
                            dict.Add(path, xml.Value);
                        break;

                    case XmlNodeType.EndElement:
                        // konec
                        if (xml.Name == x_Names.Object)
                            return dict;

                        // o uroven vyssi
                        int index = path.LastIndexOf(".");
                        // Drops the last path segment on each end tag: "A.B" becomes "A", and "A"
                        // becomes "".
                        if (index == -1)
                            path = "";
                        else
                            path = path.Substring(0, index);
                        break;
                }
            }
            // Reached only when the input ends before the Object end tag; whatever was collected
            // so far is returned.
            return dict;
        }

        /// <summary>
        /// Adds each attribute of the current element under
        /// "&lt;path&gt;.&lt;element&gt;.&lt;attribute&gt;", or "&lt;element&gt;.&lt;attribute&gt;"
        /// when the path is empty; a key already present keeps its first value. Leaves the reader
        /// on the last attribute.
        /// </summary>
        private void SetAttributes(Dictionary<string, string> dictionary, string path, XmlReader xml)
        {
            if (path != "")
                path = path + "." + xml.Name;
            else
                path = xml.Name;
            while (xml.MoveToNextAttribute())
            {
                if (xml.NodeType != XmlNodeType.Attribute)
                    continue;
                string property = path + "." + xml.Name;
                if (!dictionary.ContainsKey(property))
                    dictionary.Add(property, xml.Value);
            }
        }
        #endregion

    }
}
