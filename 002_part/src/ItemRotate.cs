using UnityEngine;

/// <summary>
/// Spins a dropped item about the vertical axis.
/// </summary>
public class ItemRotate : MonoBehaviour
{
    private float speed = 90f;

    void Update()
    {
        transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);
    }
}
