/*
 * Writes fittings and cut planes through one shared routine, since each is a father object plus a
 * plane. Each becomes one Object element holding the head attributes, the father's exported ID,
 * the plane's origin and axes, and a Phase element when the cut has one. No user-defined
 * attributes are written for either kind.
 */
using System;
using System.Xml;
using Tekla.Structures.Model;



namespace ExportImport
{
    class x_ExportFitting
    {
        public static void WriteFitting(Fitting fitting, XmlTextWriter xml)
        {
            WriteCut(fitting, fitting.Father, fitting.Plane, xml);
        }

        public static void WriteCutPlane(CutPlane cutPlane, XmlTextWriter xml)
        {
            WriteCut(cutPlane, cutPlane.Father, cutPlane.Plane, xml);
        }

        /// <summary>
        /// The cut part's exported ID as Part and the cutting plane as a CoordinateSystem.
        /// </summary>
        private static void WriteCut(ModelObject cut, ModelObject father, Plane plane, XmlTextWriter xml)
        {
            xml.WriteStartElement(x_Names.Object);
            x_ExportBase.WriteHeadLineAttributes(cut, xml);
            xml.WriteElementString("Part", father.Identifier.ID.ToString());
            x_ExportBase.WriteCoordSys(plane.Origin, plane.AxisX, plane.AxisY, xml);
            x_ExportBase.WritePhase(cut, xml);
            xml.WriteEndElement();
        }
    }
}
