using UnityEngine;

/// <summary>
/// Picks the block a ray points at, stepping through the map cell by cell (unit boxes centred on
/// whole-number points).
/// </summary>
public static class MapRayIntersection
{
    /// <summary>
    /// The point where the ray first enters a non-empty cell no farther than maxDistance along it,
    /// or the ray's origin when that lies in one; null when there is none.
    /// </summary>
    public static Vector3? Intersection(Map map, Ray ray, float maxDistance)
    {
        Vector3 o = ray.origin + new Vector3(0.5f, 0.5f, 0.5f);
        Vector3 d = ray.direction;
        int x = Mathf.FloorToInt(o.x), y = Mathf.FloorToInt(o.y), z = Mathf.FloorToInt(o.z);
        if (!map.GetBlock(x, y, z).IsEmpty())
        {
            return ray.origin;
        }
        int stepX = d.x > 0 ? 1 : -1, stepY = d.y > 0 ? 1 : -1, stepZ = d.z > 0 ? 1 : -1;
        float nextX = FirstCrossing(o.x, x, d.x), nextY = FirstCrossing(o.y, y, d.y), nextZ = FirstCrossing(o.z, z, d.z);
        float deltaX = d.x != 0 ? 1f / Mathf.Abs(d.x) : float.PositiveInfinity;
        float deltaY = d.y != 0 ? 1f / Mathf.Abs(d.y) : float.PositiveInfinity;
        float deltaZ = d.z != 0 ? 1f / Mathf.Abs(d.z) : float.PositiveInfinity;
        while (true)
        {
            float t;
            if (nextX <= nextY && nextX <= nextZ)
            {
                t = nextX;
                x += stepX;
                nextX += deltaX;
            }
            else if (nextY <= nextZ)
            {
                t = nextY;
                y += stepY;
                nextY += deltaY;
            }
            else
            {
                t = nextZ;
                z += stepZ;
                nextZ += deltaZ;
            }
            if (t > maxDistance)
            {
                return null;
            }
            if (!map.GetBlock(x, y, z).IsEmpty())
            {
                return ray.origin + d * t;
            }
        }
    }

    // Distance along the ray to the first cell border it crosses on one axis.
    private static float FirstCrossing(float o, int cell, float d)
    {
        if (d > 0) { return (cell + 1 - o) / d; }
        if (d < 0) { return (cell - o) / d; }
        return float.PositiveInfinity;
    }
}
