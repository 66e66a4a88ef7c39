// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): bolt groups and the
// distance lists of bolt arrays and XY lists.
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class BoltGroup : ModelObject
    {
        public enum BoltTypeEnum { BOLT_TYPE_SITE, BOLT_TYPE_WORKSHOP }
        public enum BoltHoleTypeEnum { HOLE_TYPE_OVERSIZED, HOLE_TYPE_SLOTTED }
        public enum BoltRotateSlotsEnum { ROTATE_SLOTS_ODD, ROTATE_SLOTS_EVEN, ROTATE_SLOTS_PARALLEL }

        public Part PartToBoltTo { get; set; }
        public Part PartToBeBolted { get; set; }
        public ArrayList OtherPartsToBolt { get; set; } = new ArrayList();

        public double BoltSize { get; set; }
        public string BoltStandard { get; set; } = "";
        public BoltTypeEnum BoltType { get; set; }
        public bool ConnectAssemblies { get; set; }
        public double CutLength { get; set; }
        public double ExtraLength { get; set; }
        public double Length { get; set; }
        public bool Bolt { get; set; }

        public double Tolerance { get; set; }
        public BoltHoleTypeEnum HoleType { get; set; }
        public double SlottedHoleX { get; set; }
        public double SlottedHoleY { get; set; }
        public BoltRotateSlotsEnum RotateSlots { get; set; }

        public Position Position { get; set; } = new Position();
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();
        public Point FirstPosition { get; set; } = new Point();
        public Point SecondPosition { get; set; } = new Point();

        public bool Nut1 { get; set; }
        public bool Nut2 { get; set; }
        public bool Washer1 { get; set; }
        public bool Washer2 { get; set; }
        public bool Washer3 { get; set; }
        public bool Hole1 { get; set; }
        public bool Hole2 { get; set; }
        public bool Hole3 { get; set; }
        public bool Hole4 { get; set; }
        public bool Hole5 { get; set; }
    }

    /// <summary>
    /// Bolt arrays and XY lists keep their X and Y distances in the order they were added.
    /// </summary>
    public abstract class BoltDistanceGroup : BoltGroup
    {
        internal List<double> DistX { get; set; } = new List<double>();
        internal List<double> DistY { get; set; } = new List<double>();

        public bool AddBoltDistX(double distance) { DistX.Add(distance); return true; }
        public bool AddBoltDistY(double distance) { DistY.Add(distance); return true; }
        public double GetBoltDistX(int index) { return DistX[index]; }
        public double GetBoltDistY(int index) { return DistY[index]; }
        public int GetBoltDistXCount() { return DistX.Count; }
        public int GetBoltDistYCount() { return DistY.Count; }
    }

    public class BoltArray : BoltDistanceGroup { }

    public class BoltXYList : BoltDistanceGroup { }

    public class BoltCircle : BoltGroup
    {
        public double NumberOfBolts { get; set; }
        public double Diameter { get; set; }
    }
}
