/*
 * Cycles the object through the Position waypoints in order, wrapping back to the first. Each
 * frame it covers LerpSpeed of the remaining gap.
 */
using UnityEngine;

public class MultiplePositionLerp : MonoBehaviour
{
    public Vector2[] Position;
    public float LowSpeedRate = 0.001f;
    public float LerpSpeed = 0.1f;
    private int i = 1;
    private float DistanceRate = 1;
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least two waypoints. The first leg runs from Position[0] to Position[1] because
        // the index starts at 1.
        DistanceRate = Vector2.Distance(Position[0], Position[1]);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.Lerp(transform.position, Position[i], LerpSpeed);
        if (Vector2.Distance(transform.position, Position[i])
        <= LowSpeedRate * DistanceRate)
        {
            transform.position = Position[i];
            i++;
            if (i > Position.Length - 1) {
                i = 0;
            }
            // Rescales the tolerance to each new leg, so snapping stays proportional to that leg.
            DistanceRate = Vector2.Distance(transform.position, Position[i]);
        }
    }
}
