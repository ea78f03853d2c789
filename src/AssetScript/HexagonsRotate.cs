/*
 * Turns the object about z by RotateSpeed × 0.02 degrees per frame, which is 0.6 at the default.
 */
using UnityEngine;

public class HexagonsRotate : MonoBehaviour
{
    public float RotateSpeed = 30f;
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1), RotateSpeed*0.02f);
    }
}
