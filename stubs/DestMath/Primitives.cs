// Stand-in for Dest.Math (a 3D geometry library): the segment and box shapes.
using UnityEngine;

namespace Dest.Math
{
    // The segment from P0 to P1.
    public struct Segment3
    {
        public Vector3 P0;
        public Vector3 P1;

        public Segment3(Vector3 p0, Vector3 p1)
        {
            P0 = p0;
            P1 = p1;
        }
    }

    // An axis-aligned box from Min to Max.
    public struct AAB3
    {
        public Vector3 Min;
        public Vector3 Max;

        public AAB3(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        public static AAB3 CreateFromTwoPoints(Vector3 point0, Vector3 point1)
        {
            return new AAB3(Vector3.Min(point0, point1), Vector3.Max(point0, point1));
        }
    }

    // An oriented box: its center, three unit axes, and the half size along each axis.
    public struct Box3
    {
        public Vector3 Center;
        public Vector3 Axis0;
        public Vector3 Axis1;
        public Vector3 Axis2;
        public Vector3 Extents;

        public Box3(Vector3 center, Vector3 axis0, Vector3 axis1, Vector3 axis2, Vector3 extents)
        {
            Center = center;
            Axis0 = axis0;
            Axis1 = axis1;
            Axis2 = axis2;
            Extents = extents;
        }
    }
}
