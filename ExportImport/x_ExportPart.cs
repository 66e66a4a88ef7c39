/*
 * Writes parts as Object records in the layout shared with x_ExportBase. Beams, poly beams and
 * contour plates go through one routine, while boolean parts and surface treatments each have
 * their own. A part record opens with the head attributes, then the part data in a fixed order:
 * numbering, attributes, geometry by part kind, position and deforming data. Phase and
 * user-defined attributes come last. A boolean part embeds its operative part's data in its own
 * record, and booleans and surface treatments point to their father by its exported ID.
 */
using System;
using System.Xml;
using Tekla.Structures.Model;



namespace ExportImport
{
    class x_ExportPart
    {
        /// <summary>
        /// The three part kinds share one record layout; WritePartData tells them apart by their
        /// runtime type, and the head attributes carry the class name.
        /// </summary>
        public static void WriteBeam(Beam beam, XmlTextWriter xml)
        {
            WritePart(beam, xml);
        }

        public static void WritePolyBeam(PolyBeam polyBeam, XmlTextWriter xml)
        {
            WritePart(polyBeam, xml);
        }

        public static void WriteCountorPlate(ContourPlate plate, XmlTextWriter xml)
        {
            WritePart(plate, xml);
        }

        /// <summary>
        /// A boolean's record holds its father's ID, its type and the class of its operative part,
        /// then every key of the operative part, which the import inserts as a part of its own
        /// from the same record.
        /// </summary>
        public static void WriteBooleanPart(BooleanPart booleanPart, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(booleanPart, xml);
            // The father is written only as its exported ID, the same number that
            // WriteHeadLineAttributes puts on the father's own record.
            xml.WriteElementString("Part", booleanPart.Father.Identifier.ID.ToString());
            xml.WriteElementString("BooleanType", booleanPart.Type.ToString());
            xml.WriteStartElement("OperativePart");
            // This element holds nothing but the class name, so the operative part's keys written
            // next are siblings of BooleanType, not children of OperativePart.
            xml.WriteAttributeString(x_Names.Type, booleanPart.OperativePart.GetType().Name);
            xml.WriteEndElement();
            WritePartData(booleanPart.OperativePart, xml);
            // The phase is the boolean's own, while the user-defined attributes on the next line
            // are read from the operative part, not from the boolean.
            x_ExportBase.WritePhase(booleanPart, xml);
            x_ExportBase.WriteUDA(booleanPart.OperativePart, xml);
            xml.WriteEndElement();
        }

        public static void WriteSurfaceTreatment(SurfaceTreatment surface, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(surface, xml);
            xml.WriteElementString("Part", surface.Father.Identifier.ID.ToString());

            xml.WriteStartElement("Attributes");
            xml.WriteAttributeString("Name", surface.Name);
            xml.WriteAttributeString("Type", surface.Type.ToString());
            xml.WriteAttributeString("TypeName", surface.TypeName);
            xml.WriteAttributeString("Thickness", x_Utils.ToString(surface.Thickness));
            xml.WriteAttributeString("Material", surface.Material.MaterialString);
            xml.WriteAttributeString("Class", surface.Class);
            xml.WriteAttributeString("Color", surface.Color.ToString());
            xml.WriteAttributeString("CutByFatherBooleans", surface.CutByFatherBooleans.ToString());
            xml.WriteEndElement();

            x_ExportBase.WritePoints(surface.StartPoint, surface.EndPoint, xml);
            // The polygon is written in the same points and chamfers strings as a plate's contour.
            WriteContour(surface.Polygon, xml);
            x_ExportBase.WritePhase(surface, xml);
            x_ExportBase.WriteUDA(surface, xml);
            xml.WriteEndElement();
        }

        private static void WritePart(Part part, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(part, xml);
            WritePartData(part, xml);
            x_ExportBase.WritePhase(part, xml);
            x_ExportBase.WriteUDA(part, xml);
            xml.WriteEndElement();
        }

        /// <summary>
        /// A beam is placed by its two points and their offsets, a poly beam and a contour plate by
        /// their contour.
        /// </summary>
        private static void WritePartData(Part part, XmlTextWriter xml)
        {
            WriteNumbering(part, xml);
            WriteAttributes(part, xml);
            // These are three separate checks on the runtime type, not a chain. A Part that is
            // none of the three kinds gets no geometry here, but still gets its Position and
            // DeformingData.
            if (part is Beam)
            {
                Beam beam = part as Beam;
                x_ExportBase.WritePoints(beam.StartPoint, beam.EndPoint, xml);
                x_ExportBase.WriteEndOffset(beam.StartPointOffset, beam.EndPointOffset, xml);
            }
            if (part is PolyBeam)
                WriteContour((part as PolyBeam).Contour, xml);
            if (part is ContourPlate)
                WriteContour((part as ContourPlate).Contour, xml);
            x_ExportBase.WritePosition(part.Position, xml);
            WriteDeformingData(part, xml);
        }

        private static void WriteNumbering(Part part, XmlTextWriter xml)
        {
            xml.WriteStartElement("Numbering");
            xml.WriteAttributeString("PartPrefix", part.PartNumber.Prefix);
            xml.WriteAttributeString("PartStartNumber", part.PartNumber.StartNumber.ToString());
            xml.WriteAttributeString("AssemblyPrefix", part.AssemblyNumber.Prefix);
            xml.WriteAttributeString("AssemblyStartNumber", part.AssemblyNumber.StartNumber.ToString());
            xml.WriteEndElement();
        }

        private static void WriteAttributes(Part part, XmlTextWriter xml)
        {
            xml.WriteStartElement("Attributes");
            xml.WriteAttributeString("Name", part.Name);
            // Profile and material are written as their strings, not as objects.
            xml.WriteAttributeString("Profile", part.Profile.ProfileString);
            xml.WriteAttributeString("Finish", part.Finish);
            xml.WriteAttributeString("Class", part.Class);
            xml.WriteAttributeString("Material", part.Material.MaterialString);
            xml.WriteEndElement();
        }

        private static void WriteDeformingData(Part part, XmlTextWriter xml)
        {
            xml.WriteStartElement("DeformingData");
            xml.WriteAttributeString("Angle", x_Utils.ToString(part.DeformingData.Angle));
            xml.WriteAttributeString("Angle2", x_Utils.ToString(part.DeformingData.Angle2));
            xml.WriteAttributeString("Cambering", x_Utils.ToString(part.DeformingData.Cambering));
            xml.WriteAttributeString("Shortening", x_Utils.ToString(part.DeformingData.Shortening));
            xml.WriteEndElement();
        }

        /// <summary>
        /// Points "x y z" and chamfers "TYPE X Y DZ1 DZ2", each list joined by '/', the i-th
        /// chamfer belonging to the i-th point.
        /// </summary>
        private static void WriteContour(Contour contour, XmlTextWriter xml)
        {
            // Each point and each chamfer is followed by '/', so both strings end with '/'. A
            // two-point contour gives "P1/P2/", with P as PointString's "x y z", and a contour
            // without points gives two empty elements. The i-th entries of both strings come from
            // the same ContourPoint.
            string points = "";
            string chamfers = "";
            foreach (ContourPoint cp in contour.ContourPoints)
            {
                // The contour point is passed as a point, so its own coordinates go into this
                // string and its chamfer into the other.
                points += x_ExportBase.PointString(cp) + "/";
                // Chamfer fields are separated by spaces in the order type, X, Y, DZ1, DZ2; the
                // type is written as its ToString text.
                chamfers += cp.Chamfer.Type.ToString() + " " + x_Utils.ToString(cp.Chamfer.X) + " " + x_Utils.ToString(cp.Chamfer.Y)
                    + " " + x_Utils.ToString(cp.Chamfer.DZ1) + " " + x_Utils.ToString(cp.Chamfer.DZ2) + "/";
            }
            xml.WriteStartElement("Contour");
            xml.WriteElementString("Points", points);
            xml.WriteElementString("Chamfers", chamfers);
            xml.WriteEndElement();
        }
    }
}
