// Stand-in for NGUI (Tasharen's UI kit): UIRect, the base of widgets and panels. Nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}
