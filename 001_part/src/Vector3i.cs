using System;
using UnityEngine;

/// <summary>
/// A block position. It is a dictionary key, so equality and hash go by value, and it is sent as
/// JSON through JsonUtility.
/// </summary>
[Serializable]
public struct Vector3i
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

    public override bool Equals(object obj)
    {
        if (!(obj is Vector3i))
        {
            return false;
        }
        Vector3i other = (Vector3i)obj;
        return x == other.x && y == other.y && z == other.z;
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
