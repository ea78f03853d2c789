using UnityEngine;

public class WallMove : MonoBehaviour
{
    private float TargetXPosition;

    // Start is called before the first frame update
    void Start()
    {
        // Mirrors the start across x = 0.
        TargetXPosition = -transform.position.x;

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.Lerp(transform.position,
            new Vector2(TargetXPosition, transform.position.y), 0.05f);
        // Lerp closes only 5% of the remaining gap each frame and never lands exactly, so within
        // 0.001 it snaps and reverses.
        if (Mathf.Abs(transform.position.x - TargetXPosition) <= 0.001f)
        {
            transform.position = new Vector2(TargetXPosition, transform.position.y);
            TargetXPosition = -TargetXPosition;
         }

    }

}
