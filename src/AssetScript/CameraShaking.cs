/*
 * Each frame pushes the body toward the world origin with a force proportional to its offset,
 * scaled by ForceRate.
 */
using UnityEngine;

public class CameraShaking : MonoBehaviour
{
    public float ForceRate = 1f;
    void Update()
    {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(-transform.position.x*ForceRate, -transform.position.y*ForceRate));
    }
}
