/*
 * Cycles localScale through the Scale entries. Each frame it covers a tenth of the gap, and it
 * snaps once within 0.1% of the current leg's length.
 */
using UnityEngine;

public class MultipleScaleWithPosition : MonoBehaviour
{
    public Vector2[] Scale;
    private int i = 1;
    private float ScaleRate = 1;
    // Start is called before the first frame update
    void Start()
    {
        // Requires at least two entries. The first leg runs toward Scale[1].
        ScaleRate = Vector2.Distance(Scale[0], Scale[1]);
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = Vector2.Lerp(transform.localScale, Scale[i], 0.1f);
        if (Vector2.Distance(transform.localScale, Scale[i])
        <= 0.001f * ScaleRate)
        {
            transform.localScale = Scale[i];
            i++;
            if (i > Scale.Length - 1)
            {
                i = 0;
            }
            // Each leg's tolerance is measured from the scale just snapped to.
            ScaleRate = Vector2.Distance(transform.localScale, Scale[i]);
        }
    }
}
