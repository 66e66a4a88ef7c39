using System;
using System.Collections;
using System.Xml;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;



namespace ExportImport
{
    /// <summary>
    /// Parts of the file layout that several object types share; the keys are the ones
    /// x_ImportBase reads.
    /// </summary>
    class x_ExportBase
    {
        /// <summary>
        /// The model's current work plane in global coordinates: its origin and unit axes.
        /// </summary>
        public static void WriteCoordSys(Model model, XmlTextWriter xml)
        {
            Matrix toGlobal = model.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToGlobal;
            Point origin = toGlobal.Transform(new Point(0, 0, 0));
            Point x = toGlobal.Transform(new Point(1, 0, 0));
            Point y = toGlobal.Transform(new Point(0, 1, 0));
            WriteCoordSys(origin, new Vector(x.X - origin.X, x.Y - origin.Y, x.Z - origin.Z),
                new Vector(y.X - origin.X, y.Y - origin.Y, y.Z - origin.Z), xml);
        }

        /// <summary>
        /// Origin, AxisX and AxisY as "x y z" texts, as x_ImportBase.CoordSys reads them.
        /// </summary>
        public static void WriteCoordSys(Point origin, Vector axisX, Vector axisY, XmlTextWriter xml)
        {
            xml.WriteStartElement("CoordinateSystem");
            xml.WriteElementString("Origin", PointString(origin));
            xml.WriteElementString("AxisX", PointString(axisX));
            xml.WriteElementString("AxisY", PointString(axisY));
            xml.WriteEndElement();
        }

        public static void WriteGrid(Grid grid, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            WriteHeadLineAttributes(grid, xml);
            xml.WriteElementString("Name", grid.Name);
            xml.WriteElementString("IsMagnetic", grid.IsMagnetic.ToString());

            xml.WriteStartElement("Coordinate");
            xml.WriteAttributeString("X", grid.CoordinateX);
            xml.WriteAttributeString("Y", grid.CoordinateY);
            xml.WriteAttributeString("Z", grid.CoordinateZ);
            xml.WriteEndElement();

            xml.WriteStartElement("Label");
            xml.WriteAttributeString("X", grid.LabelX);
            xml.WriteAttributeString("Y", grid.LabelY);
            xml.WriteAttributeString("Z", grid.LabelZ);
            xml.WriteEndElement();

            xml.WriteStartElement("Extension");
            xml.WriteAttributeString("LeftX", x_Utils.ToString(grid.ExtensionLeftX));
            xml.WriteAttributeString("RightX", x_Utils.ToString(grid.ExtensionRightX));
            xml.WriteAttributeString("LeftY", x_Utils.ToString(grid.ExtensionLeftY));
            xml.WriteAttributeString("RightY", x_Utils.ToString(grid.ExtensionRightY));
            xml.WriteAttributeString("LeftZ", x_Utils.ToString(grid.ExtensionLeftZ));
            xml.WriteAttributeString("RightZ", x_Utils.ToString(grid.ExtensionRightZ));
            xml.WriteEndElement();

            // The grid's coordinates are local to this system; the import inserts it on it.
            CoordinateSystem cs = grid.GetCoordinateSystem();
            WriteCoordSys(cs.Origin, cs.AxisX, cs.AxisY, xml);
            WritePhase(grid, xml);
            WriteUDA(grid, xml);
            xml.WriteEndElement();
        }

        /// <summary>
        /// The exported ID, which later records name to refer to this object, and the class name,
        /// which x_Import.Insert switches on.
        /// </summary>
        public static void WriteHeadLineAttributes(ModelObject obj, XmlTextWriter xml)
        {
            xml.WriteAttributeString("ID", obj.Identifier.ID.ToString());
            xml.WriteAttributeString(x_Names.Type, obj.GetType().Name);
        }

        public static void WritePosition(Position position, XmlTextWriter xml)
        {
            xml.WriteStartElement("Position");
            xml.WriteStartElement("Plane");
            xml.WriteAttributeString("Place", position.Plane.ToString());
            xml.WriteAttributeString("Offset", x_Utils.ToString(position.PlaneOffset));
            xml.WriteEndElement();
            xml.WriteStartElement("Rotation");
            xml.WriteAttributeString("Place", position.Rotation.ToString());
            xml.WriteAttributeString("Offset", x_Utils.ToString(position.RotationOffset));
            xml.WriteEndElement();
            xml.WriteStartElement("Depth");
            xml.WriteAttributeString("Place", position.Depth.ToString());
            xml.WriteAttributeString("Offset", x_Utils.ToString(position.DepthOffset));
            xml.WriteEndElement();
            xml.WriteEndElement();
        }

        public static void WriteEndOffset(Offset begin, Offset end, XmlTextWriter xml)
        {
            xml.WriteStartElement("Offset");
            WriteOffset("Begin", begin, xml);
            WriteOffset("End", end, xml);
            xml.WriteEndElement();
        }

        private static void WriteOffset(string name, Offset offset, XmlTextWriter xml)
        {
            xml.WriteStartElement(name);
            xml.WriteAttributeString("Dx", x_Utils.ToString(offset.Dx));
            xml.WriteAttributeString("Dy", x_Utils.ToString(offset.Dy));
            xml.WriteAttributeString("Dz", x_Utils.ToString(offset.Dz));
            xml.WriteEndElement();
        }

        /// <summary>
        /// Start and end point as "x y z/x y z".
        /// </summary>
        public static void WritePoints(Point start, Point end, XmlTextWriter xml)
        {
            xml.WriteElementString("StartEndPoints", PointString(start) + "/" + PointString(end));
        }

        /// <summary>
        /// An object without a phase writes none, and the import then leaves its phase as it is.
        /// </summary>
        public static void WritePhase(ModelObject obj, XmlTextWriter xml)
        {
            Phase phase;
            if (!obj.GetPhase(out phase))
                return;
            xml.WriteStartElement("Phase");
            xml.WriteAttributeString("Name", phase.PhaseName);
            xml.WriteAttributeString("Number", phase.PhaseNumber.ToString());
            xml.WriteAttributeString("Comment", phase.PhaseComment);
            xml.WriteEndElement();
        }

        /// <summary>
        /// One attribute per user-defined attribute; a space in a name, which an XML name can't
        /// hold, is written as x_Names.Space.
        /// </summary>
        public static void WriteUDA(ModelObject obj, XmlTextWriter xml)
        {
            Hashtable values = new Hashtable();
            obj.GetAllUserProperties(ref values);
            xml.WriteStartElement("UserDefinedAttributes");
            foreach (DictionaryEntry entry in values)
                xml.WriteAttributeString(entry.Key.ToString().Replace(" ", x_Names.Space), entry.Value.ToString());
            xml.WriteEndElement();
        }

        public static string PointString(Point p)
        {
            return x_Utils.ToString(p.X) + " " + x_Utils.ToString(p.Y) + " " + x_Utils.ToString(p.Z);
        }
    }
}
