// Stand-in for Dest.Math (a 3D geometry library): segment against box tests, by the slab method.
using UnityEngine;

namespace Dest.Math
{
    // Where a segment meets a box: Point0 is where it enters (or P0 when it starts inside).
    public struct Segment3AAB3Intr
    {
        public Vector3 Point0;
    }

    public struct Segment3Box3Intr
    {
        public Vector3 Point0;
    }

    public static class Intersection
    {
        public static bool TestSegment3AAB3(ref Segment3 segment, ref AAB3 box)
        {
            float t0;
            return Clip(segment.P0, segment.P1 - segment.P0, box.Min, box.Max, out t0);
        }

        public static bool FindSegment3AAB3(ref Segment3 segment, ref AAB3 box, out Segment3AAB3Intr info)
        {
            float t0;
            info = new Segment3AAB3Intr();
            if (!Clip(segment.P0, segment.P1 - segment.P0, box.Min, box.Max, out t0))
            {
                return false;
            }
            info.Point0 = Vector3.Lerp(segment.P0, segment.P1, t0);
            return true;
        }

        // The segment is taken into the box's own frame, where the box is axis-aligned around the origin.
        public static bool FindSegment3Box3(ref Segment3 segment, ref Box3 box, out Segment3Box3Intr info)
        {
            float t0;
            info = new Segment3Box3Intr();
            Vector3 p0 = ToBox(segment.P0 - box.Center, ref box);
            Vector3 direction = ToBox(segment.P1 - segment.P0, ref box);
            if (!Clip(p0, direction, -box.Extents, box.Extents, out t0))
            {
                return false;
            }
            info.Point0 = Vector3.Lerp(segment.P0, segment.P1, t0);
            return true;
        }

        static Vector3 ToBox(Vector3 v, ref Box3 box)
        {
            return new Vector3(Vector3.Dot(v, box.Axis0), Vector3.Dot(v, box.Axis1), Vector3.Dot(v, box.Axis2));
        }

        // Clips the segment origin + t * direction, t in [0, 1], to the box [min, max]; t0 is where the
        // part inside begins.
        static bool Clip(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float t0)
        {
            t0 = 0f;
            float t1 = 1f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis];
                float d = direction[axis];
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < min[axis] || o > max[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float enter = (min[axis] - o) / d;
                float exit = (max[axis] - o) / d;
                if (enter > exit)
                {
                    float swap = enter;
                    enter = exit;
                    exit = swap;
                }
                t0 = Mathf.Max(t0, enter);
                t1 = Mathf.Min(t1, exit);
                if (t0 > t1)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
