/*
 * Gives a shadow sprite a random non-uniform scale within inspector ranges and a fixed inspector
 * velocity, then destroys it once it passes x = 3.8125.
 */
using UnityEngine;

public class ShadowMove : MonoBehaviour
{
    private int ChildrenCount;
    public float XMinScale;
    public float XMaxScale;

    public float YMinScale;
    public float YMaxScale;

    public Vector2 CurrentVelocity;

    private Vector2 CurrentScale;

    void Start()
    {

        CurrentScale = new Vector2(Random.Range(XMinScale, XMaxScale), Random.Range(YMinScale, YMaxScale));

        GetComponent<Rigidbody2D>().velocity = CurrentVelocity;

        transform.localScale = CurrentScale;
    }

    // Update is called once per frame
    void Update()
    {

        // Only the right edge is tested, so removal depends on CurrentVelocity having a positive
        // x.
        if (transform.position.x >= 3.8125f)
        {
            Destroy(gameObject);
        }

    }
}
