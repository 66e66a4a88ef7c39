// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): fittings, cut planes and
// boolean parts, each on its father object.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class Plane
    {
        public Point Origin { get; set; } = new Point();
        public Vector AxisX { get; set; } = new Vector(1, 0, 0);
        public Vector AxisY { get; set; } = new Vector(0, 1, 0);
    }

    public class Fitting : ModelObject
    {
        public ModelObject Father { get; set; }
        public Plane Plane { get; set; } = new Plane();
    }

    public class CutPlane : ModelObject
    {
        public ModelObject Father { get; set; }
        public Plane Plane { get; set; } = new Plane();
    }

    public class BooleanPart : ModelObject
    {
        public enum BooleanTypeEnum { BOOLEAN_CUT, BOOLEAN_ADD }

        public ModelObject Father { get; set; }
        public BooleanTypeEnum Type { get; set; }
        public Part OperativePart { get; set; }

        /// <summary>
        /// The boolean keeps the part itself, so it stays when the part is deleted from the model.
        /// </summary>
        public bool SetOperativePart(Part part)
        {
            OperativePart = part;
            return true;
        }
    }
}
