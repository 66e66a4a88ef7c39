// Stand-in for the Tekla Structures Open API (Tekla.Structures, Tekla.Structures.Geometry3d):
// identifiers, points, vectors and coordinate systems, with only the members ExportImport calls.
namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID { get; set; }

        public Identifier() { }

        public Identifier(int id) { ID = id; }
    }
}

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point() { }

        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class Vector : Point
    {
        public Vector() { }

        public Vector(double x, double y, double z) : base(x, y, z) { }

        public Vector Cross(Vector v)
        {
            return new Vector(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }

        internal Vector Normalized()
        {
            double length = System.Math.Sqrt(X * X + Y * Y + Z * Z);
            return new Vector(X / length, Y / length, Z / length);
        }
    }

    public class CoordinateSystem
    {
        public Point Origin { get; set; } = new Point();
        public Vector AxisX { get; set; } = new Vector(1, 0, 0);
        public Vector AxisY { get; set; } = new Vector(0, 1, 0);
    }

    /// <summary>
    /// Maps local coordinates of a coordinate system to global ones: the origin plus the point's
    /// coordinates along the system's unit axes.
    /// </summary>
    public class Matrix
    {
        private readonly Point origin;
        private readonly Vector x, y, z;

        internal Matrix(CoordinateSystem cs)
        {
            origin = cs.Origin;
            x = cs.AxisX.Normalized();
            z = x.Cross(cs.AxisY).Normalized();
            y = z.Cross(x);
        }

        public Point Transform(Point p)
        {
            return new Point(origin.X + p.X * x.X + p.Y * y.X + p.Z * z.X,
                             origin.Y + p.X * x.Y + p.Y * y.Y + p.Z * z.Y,
                             origin.Z + p.X * x.Z + p.Y * y.Z + p.Z * z.Z);
        }
    }
}
