/*
 * Moves back and forth like a two-point easer with a 0.1% snap tolerance. Each arrival at
 * FinalPosition mirrors StartPosition through it, so successive passes approach FinalPosition from
 * opposite sides.
 */
using UnityEngine;

public class LerpPositionTwice : MonoBehaviour
{
    public Vector2 StartPosition;
    public Vector2 FinalPosition;
    public bool isReached;
    private float VelocityRate;
    // Start is called before the first frame update
    void Start()
    {
        VelocityRate = Vector2.Distance(StartPosition, FinalPosition);
    }

    // Update is called once per frame
    void Update()
    {
        if (isReached)
        {
            transform.position = Vector2.Lerp(transform.position, StartPosition, 0.1f);
            if (Vector2.Distance(transform.position, StartPosition) <= 0.001f * VelocityRate)
            {
                transform.position = StartPosition;
                isReached = false;
            }
        }
        else
        {
            transform.position = Vector2.Lerp(transform.position, FinalPosition, 0.1f);
            if (Vector2.Distance(transform.position, FinalPosition) <= 0.001f * VelocityRate)
            {
                transform.position = FinalPosition;
                // Reflects StartPosition through FinalPosition, e.g. start (0,0) with final (1,0)
                // becomes (2,0) and later (0,0) again. The path length stays the same, so
                // VelocityRate still fits.
                StartPosition = StartPosition + 2*(FinalPosition - StartPosition);
                isReached = true;
            }
        }
    }
}
