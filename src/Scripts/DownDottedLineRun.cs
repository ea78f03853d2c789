/*
 * Slides left by 0.01 units per frame toward x = -2.9, which lies past the -2.875 trigger.
 */
using UnityEngine;

public class DownDottedLineRun : MonoBehaviour
{
    private void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, new Vector2(-2.9f, -3.125f), 0.01f);
    }
}
