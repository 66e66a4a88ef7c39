/*
 * Writes one bolt group as an Object element whose children come in a fixed order: header
 * attributes, connected part IDs, bolt attributes, the bolt pattern, hole settings, position and
 * end offsets, nut/washer/hole flags, the two end points, phase and UDAs. WriteBolt is the public
 * entry and calls the private writers in sequence, each of which opens and closes its own child
 * element.
 */
using System;
using System.Xml;
using Tekla.Structures.Model;



namespace ExportImport
{
    class x_ExportBolt
    {
        public static void WriteBolt(BoltGroup bolt, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(bolt, xml);
            WriteConnectedParts(bolt, xml);
            WriteAttributes(bolt, xml);
            WriteBoltGroup(bolt, xml);
            WriteHole(bolt, xml);
            x_ExportBase.WritePosition(bolt.Position, xml);
            x_ExportBase.WriteEndOffset(bolt.StartPointOffset, bolt.EndPointOffset, xml);
            WriteStruct(bolt, xml);
            x_ExportBase.WritePoints(bolt.FirstPosition, bolt.SecondPosition, xml);
            x_ExportBase.WritePhase(bolt, xml);
            x_ExportBase.WriteUDA(bolt, xml);
            xml.WriteEndElement();
        }

        private static void WriteConnectedParts(BoltGroup bolt, XmlTextWriter xml)
        {
            // IDs go out as one space-separated text: the part bolted to, the part bolted, then
            // the other parts, e.g. "101 102 205"; Import's GetOneBlock stores this text under the
            // single key "ConnectedParts".
            string userData = (bolt.PartToBoltTo as Part).Identifier.ID.ToString();
            userData += " " + (bolt.PartToBeBolted as Part).Identifier.ID.ToString();
            foreach (Part p in bolt.OtherPartsToBolt)
                userData += " " + p.Identifier.ID.ToString();
            xml.WriteStartElement("ConnectedParts");
            xml.WriteValue(userData);
            xml.WriteEndElement();
        }

        private static void WriteAttributes(BoltGroup bolt, XmlTextWriter xml)
        {
            xml.WriteStartElement("Attributes");
            // Numeric values go through x_Utils.ToString, while enum and flag values use their own
            // ToString and are written by name.
            xml.WriteAttributeString("Size", x_Utils.ToString(bolt.BoltSize));
            xml.WriteAttributeString("Standard", bolt.BoltStandard);
            xml.WriteAttributeString("Type", bolt.BoltType.ToString());
            xml.WriteAttributeString("ConnectAssemblies", bolt.ConnectAssemblies.ToString());
            xml.WriteAttributeString("CutLength", x_Utils.ToString(bolt.CutLength));
            xml.WriteAttributeString("ExtraLength", x_Utils.ToString(bolt.ExtraLength));
            xml.WriteAttributeString("Length", x_Utils.ToString(bolt.Length));
            xml.WriteAttributeString("Bolt", bolt.Bolt.ToString());
            xml.WriteEndElement();
        }

        private static void WriteBoltGroup(BoltGroup bolt, XmlTextWriter xml)
        {
            // Both lists stay empty for a group that is none of the three handled kinds.
            string listX = "";
            string listY = "";
            if (bolt as BoltArray != null)
            {
                BoltArray b = bolt as BoltArray;
                int x = b.GetBoltDistXCount();
                int y = b.GetBoltDistYCount();
                // Each distance is followed by a space, so two spacings of 75 give "75 75 ", with
                // a trailing space.
                for (int i = 0; i < x; i++)
                    listX = listX + x_Utils.ToString(b.GetBoltDistX(i)) + " ";
                for (int i = 0; i < y; i++)
                    listY = listY + x_Utils.ToString(b.GetBoltDistY(i)) + " ";
            }

            if (bolt as BoltXYList != null)
            {
                BoltXYList b = bolt as BoltXYList;
                int x = b.GetBoltDistXCount();
                int y = b.GetBoltDistYCount();
                for (int i = 0; i < x; i++)
                    listX = listX + x_Utils.ToString(b.GetBoltDistX(i)) + " ";
                for (int i = 0; i < y; i++)
                    listY = listY + x_Utils.ToString(b.GetBoltDistY(i)) + " ";
            }

            if (bolt as BoltCircle != null)
            {
                BoltCircle b = bolt as BoltCircle;
                // For a circle the same attributes carry other values: ListX holds the bolt count
                // and ListY the circle diameter.
                listX = x_Utils.ToString(b.NumberOfBolts);
                listY = x_Utils.ToString(b.Diameter);
            }

            xml.WriteStartElement("BoltGroup");
            xml.WriteAttributeString("ListX", listX);
            xml.WriteAttributeString("ListY", listY);
            xml.WriteEndElement();
        }

        private static void WriteHole(BoltGroup bolt, XmlTextWriter xml)
        {
            xml.WriteStartElement("Hole");
            xml.WriteAttributeString("Tolerance", x_Utils.ToString(bolt.Tolerance));
            xml.WriteAttributeString("HoleType", bolt.HoleType.ToString());
            xml.WriteAttributeString("SlottedHoleX", x_Utils.ToString(bolt.SlottedHoleX));
            xml.WriteAttributeString("SlottedHoleY", x_Utils.ToString(bolt.SlottedHoleY));
            xml.WriteAttributeString("RotateSlots", bolt.RotateSlots.ToString());
            xml.WriteEndElement();
        }

        private static void WriteStruct(BoltGroup bolt, XmlTextWriter xml)
        {
            // Ten flags saying which nuts, washers and holes the bolt has, each written with its
            // own ToString.
            xml.WriteStartElement("Structure");
            xml.WriteAttributeString("Nut1", bolt.Nut1.ToString());
            xml.WriteAttributeString("Nut2", bolt.Nut2.ToString());
            xml.WriteAttributeString("Washer1", bolt.Washer1.ToString());
            xml.WriteAttributeString("Washer2", bolt.Washer2.ToString());
            xml.WriteAttributeString("Washer3", bolt.Washer3.ToString());
            xml.WriteAttributeString("Hole1", bolt.Hole1.ToString());
            xml.WriteAttributeString("Hole2", bolt.Hole2.ToString());
            xml.WriteAttributeString("Hole3", bolt.Hole3.ToString());
            xml.WriteAttributeString("Hole4", bolt.Hole4.ToString());
            xml.WriteAttributeString("Hole5", bolt.Hole5.ToString());
            xml.WriteEndElement();
        }

    }
}
