using System.Globalization;
using System;

#if !VS2008
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;
using Vector = Tekla.Structures.Geometry3d.Vector;
#endif

namespace  ExportImport
{
    class x_Utils
    {
        // Float
        static double f_eps = 0.005;                        

        static NumberFormatInfo nfi = new NumberFormatInfo()
        {
            NumberDecimalSeparator = "."
        };

        public static double ToDouble(string val)
        {
            return Convert.ToDouble(val, nfi);
        }

        public static string ToString(double val)
        {
            return val.ToString(nfi);
        }

        public static bool ComparePoints(ContourPoint cp1, ContourPoint cp2)
        {
            if (Math.Abs(cp1.X - cp2.X) > f_eps) return false;
            if (Math.Abs(cp1.Y - cp2.Y) > f_eps) return false;
            if (Math.Abs(cp1.Z - cp2.Z) > f_eps) return false;

            return true;
        }

        public static Vector Vector(ContourPoint begin, ContourPoint end)
        {
            return new Vector(end.X - begin.X, end.Y - begin.Y, end.Z - begin.Z);
        }

        public static bool IsZero(Vector v)
        {
            if (Math.Abs(v.X) > f_eps) return false;
            if (Math.Abs(v.Y) > f_eps) return false;
            if (Math.Abs(v.Z) > f_eps) return false;

            return true;
        }

        public static bool AreCoDirectional(Vector v1, Vector v2)
        {
            double scalar = v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z,
                   lengths = Length(v1) * Length(v2),
                   cos = scalar / lengths;

            if (cos > 1) cos = 1;
            if (cos < -1) cos = -1;

            if (Math.Acos(cos) > Math.PI / 4)
                return false;

            return true;
        }

        public static double Length(Vector v)
        {
            return Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
        }
    }
}
