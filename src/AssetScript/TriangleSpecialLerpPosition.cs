/*
 * Moves back and forth between StartPosition and FinalPosition with a tenth-of-gap ease. On
 * alternate arrivals at FinalPosition it moves StartPosition to a point beyond FinalPosition, then
 * restores the original, so the object uses two start points in turn. VelocityRate is recomputed
 * at each turn so the 0.1% snap tolerance fits the current leg.
 */
using UnityEngine;

public class TriangleSpecialLerpPosition : MonoBehaviour
{
    public Vector2 StartPosition;
    public Vector2 FinalPosition;
    public bool isReached;
    private float VelocityRate;
    private Vector2 PrimaryStartPosition;
    private bool isSpecialPosition = true;
    // Start is called before the first frame update
    void Start()
    {
        PrimaryStartPosition = StartPosition;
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
                VelocityRate = Vector2.Distance(StartPosition, FinalPosition);
            }
        }
        else
        {
            transform.position = Vector2.Lerp(transform.position, FinalPosition, 0.1f);
            if (Vector2.Distance(transform.position, FinalPosition) <= 0.001f * VelocityRate)
            {
                transform.position = FinalPosition;
                if (isSpecialPosition)
                {
                    StartPosition.x = StartPosition.x + 2 * (FinalPosition.x - StartPosition.x);
                    // x is reflected through FinalPosition, while y overshoots by an extra 1/√3 of
                    // the y gap, e.g. start (0,0) and final (1,1) give (2, 1.577).
                    StartPosition.y = StartPosition.y + (1 + 1/Mathf.Sqrt(3)) * (FinalPosition.y - StartPosition.y);
                }
                else {
                    // Restores the start saved in Start.
                    StartPosition = PrimaryStartPosition;
                }
                // Flips on every arrival, so the shifted and original starts alternate.
                isSpecialPosition = !isSpecialPosition;
                isReached = true;
                VelocityRate = Vector2.Distance(StartPosition, FinalPosition);
            }
        }
    }
}
