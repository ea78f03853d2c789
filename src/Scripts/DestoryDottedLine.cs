/*
 * When this segment reaches x = 3, spawns a new DottedLine at (-3, -2.9) named DottedLineClone and
 * destroys itself, so the line keeps looping.
 */
using UnityEngine;

public class DestoryDottedLine : MonoBehaviour
{
    public GameObject DottedLine;
    // Update is called once per frame
    void Update()
    {
        if (transform.position.x >= 3f) {
            Instantiate(DottedLine, new Vector2(-3f, -2.9f), Quaternion.Euler(0, 0, 0)).name = "DottedLineClone";
            Destroy(gameObject);
        }
    }
}
