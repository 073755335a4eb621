// Stand-in for NGUI: NGUITools, the kit's helper functions.
using UnityEngine;

public static class NGUITools
{
    // Whether the object is active in the scene, its parents included.
    public static bool GetActive(this GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    // Children are taken off the parent at once, so a following layout no longer sees them; the
    // objects themselves go at the end of the frame.
    public static void DestroyChildren(Transform t)
    {
        while (t.childCount > 0)
        {
            GameObject child = t.GetChild(0).gameObject;
            child.transform.parent = null;
            Object.Destroy(child);
        }
    }
}
