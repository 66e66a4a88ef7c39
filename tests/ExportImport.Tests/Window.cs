using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures.Geometry3d;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ExportImport.Tests
{
    /// <summary>
    /// Form1 as Program creates it, on the model folder that the stand-in opens (none for null).
    /// Its controls are clicked through their own events; each message box it shows is closed
    /// and its text kept in Messages.
    /// </summary>
    class Window
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();

        public Window(string modelFolder)
        {
            Environment.SetEnvironmentVariable("TEKLA_MODEL", modelFolder);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new Form1();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, Private).GetValue(Form);
        }

        public string FileBox
        {
            get { return Get<TextBox>("textBox1").Text; }
            set { Get<TextBox>("textBox1").Text = value; }
        }

        public bool ImportUDA
        {
            set { Get<CheckBox>("checkBox_ImportUDA").Checked = value; }
        }

        public void Export() { Click("button2"); }

        public void Import() { Click("button1"); }

        /// <summary>
        /// Raises the control's Click and pumps messages until the background work is over.
        /// </summary>
        public void Click(string control)
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 20 };
            closer.Tick += delegate { CloseDialogs(); };
            closer.Start();
            Control target = Get<Control>(control);
            LinkLabel link = target as LinkLabel;
            if (link != null)
                typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else
                typeof(Control).GetMethod("OnClick", Private).Invoke(target, new object[] { EventArgs.Empty });
            BackgroundWorker worker = Get<BackgroundWorker>("backgroundWorker1");
            while (worker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            closer.Dispose();
        }

        /// <summary>
        /// Answers a dialog other than a message box; without it the dialog is cancelled.
        /// </summary>
        public Action<Form> OnDialog;

        void CloseDialogs()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = open.GetType().GetField("msgbox_text", Private);
                if (text != null)
                    Messages.Add((string)text.GetValue(open));
                else if (open == Form)
                    continue;
                else if (OnDialog != null)
                {
                    OnDialog(open);
                    continue;
                }
                open.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Reads the file in the file box as Form1.Import does: the model's coordinate system
        /// through ModelCoordSys, then each Object through GetOneBlock.
        /// </summary>
        public List<Dictionary<string, string>> ReadFile(out CoordinateSystem modelCS)
        {
            List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
            using (XmlReader reader = XmlReader.Create(FileBox, new XmlReaderSettings { IgnoreWhitespace = true }))
            {
                modelCS = (CoordinateSystem)typeof(Form1).GetMethod("ModelCoordSys", Private).Invoke(Form, new object[] { reader });
                while (reader.Read())
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "Object")
                        records.Add((Dictionary<string, string>)typeof(Form1).GetMethod("GetOneBlock", Private).Invoke(Form, new object[] { reader }));
            }
            return records;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ExportImportTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
