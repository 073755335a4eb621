/*
 * Plain holder for a player's clock, pose and view range, with no behavior.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using UnityEngine;


public class PlayerLocalData {
  public float nowTime;

  public Vector3 position;
  public Quaternion rotation;

  public float sqrViewChunks;
  public float viewDistance;
}
