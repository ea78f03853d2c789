/*
 * When this segment reaches x = -2.875, spawns DottedLineDown at (2.875, -3.125) and destroys
 * itself, so the lower line keeps looping leftward.
 */
using UnityEngine;

public class DownDestoryDottedLine : MonoBehaviour
{
    public GameObject DottedLineDown;
    private void Update()
    {
        if (transform.position.x <= -2.875f)
        {
            Instantiate(DottedLineDown, new Vector2(2.875f, -3.125f), Quaternion.Euler(0, 0, 0)).name = "DottedLineClone";
            Destroy(gameObject);
        }
    }
}
