/*
 * Moves the object once at Start to (halfWidth, -halfHeight), keeping z; this is the screen's
 * bottom-right corner when the orthographic camera is centred on the origin.
 */
using UnityEngine;

/// <summary>
/// 永远在屏幕右下角
/// </summary>
public class S16_Flower : MonoBehaviour
{
    void Start()
    {
        float halfHeight = Camera.main.orthographicSize;
        float halfWidth = halfHeight * Camera.main.aspect;
        transform.position = new Vector3(halfWidth, -halfHeight, transform.position.z);
    }
}
