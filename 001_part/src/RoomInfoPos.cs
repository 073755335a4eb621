/*
 * Plain data holder that pairs a Vector3 position with an integer width for each of five
 * room-entry elements, with no behavior of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RoomInfoPos {
    public Vector3 roomUnitBgPos;
    public Vector3 roomNamePos;
    public Vector3 mapNamePos;
    public Vector3 roomStatusPos;
    public Vector3 playerCountPos;

    public int roomUnitBgWidth;
    public int roomNameWidth;
    public int mapNameWidth;
    public int roomStatusWidth;
    public int playerCountWidth;
}
