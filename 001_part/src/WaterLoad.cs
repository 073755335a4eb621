/*
 * On start, spawns a water prefab loaded from Resources at 3DMode/Water_ plus the current map
 * name. This happens only when that map is the first or second entry of UserDataKit.mapNameArray;
 * any other map gets no water.
 */
using UnityEngine;

public class WaterLoad : MonoBehaviour
{
    void Start()
    {
        InitWater(WorldConfigure.MapName);
    }


    void InitWater(string mapName)
    {
        if (mapName == UserDataKit.mapNameArray[0])
        {
            GameObject go = (GameObject)Resources.Load("3DMode/" + "Water_" + mapName);
            GameObject go2 = GameObject.Instantiate(go) as GameObject;
        }
        else if (mapName == UserDataKit.mapNameArray[1])
        {
            GameObject go = (GameObject)Resources.Load("3DMode/" + "Water_" + mapName);
            GameObject go2 = GameObject.Instantiate(go) as GameObject;
        }
    }

}
