/*
 * Steps localScale toward each Scale entry in turn, by at most Speed per frame, and wraps back to
 * the first.
 */
using UnityEngine;

public class MultipleScaleReach : MonoBehaviour
{
    public Vector2[] Scale;
    public float Speed;
    int i = 0;
    // Update is called once per frame
    void Update()
    {
        transform.localScale = Vector2.MoveTowards(transform.localScale, Scale[i], Speed);
        // MoveTowards lands exactly on the target, so this equality test does fire.
        if ((Vector2)transform.localScale == Scale[i])
        {
            i++;
            if (i > Scale.Length - 1)
            {
                i = 0;
            }
        }
    }
}
