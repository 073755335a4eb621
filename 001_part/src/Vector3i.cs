using System;
using UnityEngine;

/// <summary>
/// A block position. It is a dictionary key, so equality and hash go by value, and it is sent as
/// JSON through JsonUtility.
/// </summary>
[Serializable]
public struct Vector3i : IEquatable<Vector3i>
{
    public int x;
    public int y;
    public int z;

    public static readonly Vector3i zero = new Vector3i(0, 0, 0);

    public Vector3i(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static implicit operator Vector3(Vector3i v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    public static bool operator ==(Vector3i a, Vector3i b)
    {
        return a.x == b.x && a.y == b.y && a.z == b.z;
    }

    public static bool operator !=(Vector3i a, Vector3i b)
    {
        return !(a == b);
    }

    public bool Equals(Vector3i other)
    {
        return this == other;
    }

    public override bool Equals(object obj)
    {
        return obj is Vector3i && this == (Vector3i)obj;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(x, y, z);
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ", " + z + ")";
    }
}
