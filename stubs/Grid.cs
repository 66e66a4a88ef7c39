// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): grids.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class Grid : ModelObject
    {
        public string Name { get; set; } = "";
        public bool IsMagnetic { get; set; }
        public string CoordinateX { get; set; } = "";
        public string CoordinateY { get; set; } = "";
        public string CoordinateZ { get; set; } = "";
        public string LabelX { get; set; } = "";
        public string LabelY { get; set; } = "";
        public string LabelZ { get; set; } = "";
        public double ExtensionLeftX { get; set; }
        public double ExtensionRightX { get; set; }
        public double ExtensionLeftY { get; set; }
        public double ExtensionRightY { get; set; }
        public double ExtensionLeftZ { get; set; }
        public double ExtensionRightZ { get; set; }

        /// <summary>
        /// The work plane the grid was inserted on; its coordinates are local to it.
        /// </summary>
        internal CoordinateSystem CoordinateSystem { get; set; } = new CoordinateSystem();

        public override bool Insert()
        {
            Session session = Session.Open();
            if (session != null)
                CoordinateSystem = session.WorkPlane.CoordinateSystem;
            return base.Insert();
        }

        public CoordinateSystem GetCoordinateSystem()
        {
            return CoordinateSystem;
        }
    }
}
