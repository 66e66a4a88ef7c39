// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): parts, contours and the
// attribute classes they hold.
using System.Collections;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Part : ModelObject
    {
        public string Name { get; set; } = "";
        public string Finish { get; set; } = "";
        public string Class { get; set; } = "";
        public Profile Profile { get; set; } = new Profile();
        public Material Material { get; set; } = new Material();
        public NumberingSeries PartNumber { get; set; } = new NumberingSeries();
        public NumberingSeries AssemblyNumber { get; set; } = new NumberingSeries();
        public Position Position { get; set; } = new Position();
        public DeformingData DeformingData { get; set; } = new DeformingData();
    }

    public class Beam : Part
    {
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();
    }

    public class PolyBeam : Part
    {
        public Contour Contour { get; set; } = new Contour();
    }

    public class ContourPlate : Part
    {
        public Contour Contour { get; set; } = new Contour();

        public bool AddContourPoint(ContourPoint point)
        {
            return Contour.AddContourPoint(point);
        }
    }

    public class Profile
    {
        public string ProfileString { get; set; } = "";
    }

    public class Material
    {
        public string MaterialString { get; set; } = "";
    }

    public class NumberingSeries
    {
        public string Prefix { get; set; } = "";
        public int StartNumber { get; set; }
    }

    public class DeformingData
    {
        public double Angle { get; set; }
        public double Angle2 { get; set; }
        public double Cambering { get; set; }
        public double Shortening { get; set; }
    }

    public class Offset
    {
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Dz { get; set; }
    }

    public class Position
    {
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        public PlaneEnum Plane { get; set; }
        public double PlaneOffset { get; set; }
        public RotationEnum Rotation { get; set; }
        public double RotationOffset { get; set; }
        public DepthEnum Depth { get; set; }
        public double DepthOffset { get; set; }
    }

    public class Contour
    {
        public ArrayList ContourPoints { get; set; } = new ArrayList();

        public bool AddContourPoint(ContourPoint point)
        {
            ContourPoints.Add(point);
            return true;
        }
    }

    public class ContourPoint : Point
    {
        public Chamfer Chamfer { get; set; } = new Chamfer();

        public ContourPoint() { }

        public ContourPoint(Point point, Chamfer chamfer) : base(point.X, point.Y, point.Z)
        {
            Chamfer = chamfer;
        }
    }

    public class Chamfer
    {
        public enum ChamferTypeEnum
        {
            CHAMFER_NONE, CHAMFER_LINE, CHAMFER_ROUNDING, CHAMFER_ARC, CHAMFER_ARC_POINT,
            CHAMFER_SQUARE, CHAMFER_SQUARE_PARALLEL, CHAMFER_LINE_AND_ARC
        }

        public ChamferTypeEnum Type { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double DZ1 { get; set; }
        public double DZ2 { get; set; }
    }

    public class SurfaceTreatment : ModelObject
    {
        public enum SurfaceTypeEnum { CONCRETE_FINISH, SPECIAL_MIX, STEEL_FINISH, TILE_SURFACE }
        public enum SurfaceColorEnum { BLUE, CYAN, GREEN, MAGENTA, RED, WHITE, YELLOW }

        public Part Father { get; set; }
        public string Name { get; set; } = "";
        public SurfaceTypeEnum Type { get; set; }
        public string TypeName { get; set; } = "";
        public double Thickness { get; set; }
        public Material Material { get; set; } = new Material();
        public string Class { get; set; } = "";
        public SurfaceColorEnum Color { get; set; }
        public bool CutByFatherBooleans { get; set; }
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public Contour Polygon { get; set; } = new Contour();
    }
}
