using UnityEngine;

public class DottedLineRun : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // The target 3.01 lies just past the x = 3 respawn check, so that check is reached. 0.01
        // units per frame.
        transform.position = Vector2.MoveTowards(transform.position, new Vector2(3.01f, -2.9f), 0.01f);
    }
}
