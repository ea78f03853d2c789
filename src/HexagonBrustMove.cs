/*
 * Gives the piece a random velocity, sideways up to ±2 and upward up to 2, and destroys it after
 * ten seconds.
 */
using UnityEngine;

public class BrustMove : MonoBehaviour
{

    private void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-2f, 2f), Random.Range(0f, 2f));
        Invoke("DestroyIt", 10f);
    }
    private void DestroyIt() {
        Destroy(gameObject);
    }
}
