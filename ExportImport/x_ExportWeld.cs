/*
 * Writes one weld, plain or polygon, as an Object element with children in a fixed order: header
 * attributes, the IDs of the two welded objects, the above-line and below-line symbol settings,
 * general attributes, information fields, the polygon points for polygon welds, then phase and
 * UDAs. WriteWeld is the public entry that calls the private writers in this order, each writing
 * its own child element.
 */
using System;
using System.Xml;
using Tekla.Structures.Model;



namespace ExportImport
{
    class x_ExportWeld
    {
        public static void WriteWeld(BaseWeld weld, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(weld, xml);
            WriteConnectedParts(weld, xml);
            WriteLineAttr(weld, xml);
            WriteAttributes(weld, xml);
            WriteInfo(weld, xml);
            WriteCountor(weld, xml);
            x_ExportBase.WritePhase(weld, xml);
            x_ExportBase.WriteUDA(weld, xml);
            xml.WriteEndElement();
        }

        private static void WriteConnectedParts(BaseWeld weld, XmlTextWriter xml)
        {
            // Main and secondary object IDs are joined with a space, e.g. "101 102", in the same
            // ConnectedParts layout used for bolts.
            string userData = weld.MainObject.Identifier.ID.ToString();
            userData += " " + weld.SecondaryObject.Identifier.ID.ToString();
            xml.WriteStartElement("ConnectedParts");

            xml.WriteValue(userData);
            xml.WriteEndElement();
        }

        private static void WriteLineAttr(BaseWeld weld, XmlTextWriter xml)
        {
            // Above and below lines use the same attribute names and differ only by element name,
            // so after GetOneBlock flattening they become keys such as "AboveLine.Size" and
            // "BelowLine.Size".
            xml.WriteStartElement("AboveLine");
            xml.WriteAttributeString("Prefix", weld.PrefixAboveLine);
            xml.WriteAttributeString("Size", weld.SizeAbove.ToString());
            xml.WriteAttributeString("Type", weld.TypeAbove.ToString());
            xml.WriteAttributeString("Angle", weld.AngleAbove.ToString());
            xml.WriteAttributeString("Contour", weld.ContourAbove.ToString());
            xml.WriteAttributeString("Finish", weld.FinishAbove.ToString());
            xml.WriteAttributeString("RootFace", weld.RootFaceAbove.ToString());
            xml.WriteAttributeString("EffectiveThroat", weld.EffectiveThroatAbove.ToString());
            xml.WriteAttributeString("RootOpening", weld.RootOpeningAbove.ToString());
            xml.WriteAttributeString("IncrementAmount", weld.IncrementAmountAbove.ToString());
            xml.WriteAttributeString("Length", weld.LengthAbove.ToString());
            xml.WriteAttributeString("Pitch", weld.PitchAbove.ToString());
            xml.WriteEndElement();
            xml.WriteStartElement("BelowLine");
            xml.WriteAttributeString("Prefix", weld.PrefixBelowLine);
            xml.WriteAttributeString("Size", weld.SizeBelow.ToString());
            xml.WriteAttributeString("Type", weld.TypeBelow.ToString());
            xml.WriteAttributeString("Angle", weld.AngleBelow.ToString());
            xml.WriteAttributeString("Contour", weld.ContourBelow.ToString());
            xml.WriteAttributeString("Finish", weld.FinishBelow.ToString());
            xml.WriteAttributeString("RootFace", weld.RootFaceBelow.ToString());
            xml.WriteAttributeString("EffectiveThroat", weld.EffectiveThroatBelow.ToString());
            xml.WriteAttributeString("RootOpening", weld.RootOpeningBelow.ToString());
            xml.WriteAttributeString("IncrementAmount", weld.IncrementAmountBelow.ToString());
            xml.WriteAttributeString("Length", weld.LengthBelow.ToString());
            xml.WriteAttributeString("Pitch", weld.PitchBelow.ToString());
            xml.WriteEndElement();

        }

        private static void WriteAttributes(BaseWeld weld, XmlTextWriter xml)
        {
            xml.WriteStartElement("Attributes");
            xml.WriteAttributeString("AroundWeld", weld.AroundWeld.ToString());
            xml.WriteAttributeString("ShopWeld", weld.ShopWeld.ToString());
            // Position is written only for a Weld; a PolygonWeld leaves the attribute out, so its
            // flattened block has no "Attributes.Position" key.
            if (weld as Weld != null)
                xml.WriteAttributeString("Position", (weld as Weld).Position.ToString());
            xml.WriteAttributeString("ConnectAssemblies", weld.ConnectAssemblies.ToString());
            xml.WriteAttributeString("Placement", weld.Placement.ToString());
            xml.WriteAttributeString("Preparation", weld.Preparation.ToString());
            xml.WriteEndElement();
        }

        private static void WriteInfo(BaseWeld weld, XmlTextWriter xml)
        {
            xml.WriteStartElement("Information");
            xml.WriteAttributeString("NDTInspection", weld.NDTInspection.ToString());
            xml.WriteAttributeString("ElectrodeClassification", weld.ElectrodeClassification.ToString());
            xml.WriteAttributeString("ElectrodeStrength", weld.ElectrodeStrength.ToString());
            xml.WriteAttributeString("ElectrodeCoefficient", weld.ElectrodeCoefficient.ToString());
            xml.WriteAttributeString("ProcessType", weld.ProcessType.ToString());
            xml.WriteAttributeString("ReferenceText", weld.ReferenceText);
            xml.WriteEndElement();
        }

        private static void WriteCountor(BaseWeld weld, XmlTextWriter xml)
        {
            // Other weld kinds get no Polygon element at all.
            if (weld as PolygonWeld == null)
                return;
            PolygonWeld polyWeld = weld as PolygonWeld;
            xml.WriteStartElement("Polygon");
            // Each WriteValue adds to the same text node, so the points form one string of "X Y Z
            // / " groups; two points give "0 0 0 / 100 0 0 / ".
            foreach( Tekla.Structures.Geometry3d.Point p in polyWeld.Polygon.Points)
                xml.WriteValue(x_Utils.ToString(p.X) + " " + x_Utils.ToString(p.Y) + " " + x_Utils.ToString(p.Z) + " / ");

            xml.WriteEndElement();
        }

    }
}
