// Stand-in for NGUI: UIGrid, which places its active children in rows and columns of fixed cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    // Cells per row; 0 puts every child on one row.
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public void Reposition()
    {
        var children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                children.Add(child);
            }
        }
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            Vector3 pos = new Vector3(cellWidth * cell, 0f - cellHeight * line, 0f);
            pos.z = children[i].localPosition.z;
            children[i].localPosition = pos;
        }
    }
}
