/*
 * Parses and formats numbers with "." as the decimal separator, and compares points and vectors
 * within a 0.005 tolerance for the plate orientation check.
 */
using System;
using System.Globalization;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace ExportImport
{
	internal class x_Utils
	{
		/*
		 * Inner const and variable definition
		 */

		private static double f_eps = 0.005;
		/// <summary>
		/// "1.5" parses as 1.5 whatever the current culture's separator is.
		/// </summary>
		private static NumberFormatInfo nfi = new NumberFormatInfo { NumberDecimalSeparator = "." };

		/*
		 * Utils methods definition
		 */

		public static double ToDouble(string val)
		{
			return Convert.ToDouble(val, nfi);
		}

		public static string ToString(double val)
		{
			return val.ToString(nfi);
		}

		/// <summary>
		/// True when each coordinate differs by at most 0.005, so 100.003 matches 100.0.
		/// </summary>
		public static bool ComparePoints(ContourPoint cp1, ContourPoint cp2)
		{
			if (Math.Abs(cp1.X - cp2.X) > f_eps)
			{
				return false;
			}
			if (Math.Abs(cp1.Y - cp2.Y) > f_eps)
			{
				return false;
			}
			if (Math.Abs(cp1.Z - cp2.Z) > f_eps)
			{
				return false;
			}
			return true;
		}

		public static Vector Vector(ContourPoint begin, ContourPoint end)
		{
			return new Vector(end.X - begin.X, end.Y - begin.Y, end.Z - begin.Z);
		}

		public static bool IsZero(Vector v)
		{
			if (Math.Abs(v.X) > f_eps)
			{
				return false;
			}

			if (Math.Abs(v.Y) > f_eps)
			{
				return false;
			}

			if (Math.Abs(v.Z) > f_eps)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Clamping keeps Acos defined when rounding pushes the cosine just past ±1. Vectors up to
		/// 45 degrees apart count as co-directional. A zero-length vector gives a NaN angle, and
		/// that returns true.
		/// </summary>
		public static bool IsCoDirectional(Vector v1, Vector v2)
		{
			double dotProduct = v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
			double eMag = Length(v1) * Length(v2);
			double cosine = dotProduct / eMag;
			if (cosine > 1.0)
			{
				cosine = 1.0;
			}
			if (cosine < -1.0)
			{
				cosine = -1.0;
			}

			if (Math.Acos(cosine) > Math.PI / 4.0)
			{
				return false;
			}
			return true;
		}

		public static double Length(Vector v)
		{
			return Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
		}
	}
}
