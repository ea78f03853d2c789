/*
 * Slides the object right and left by Speed per frame between x = 1.0625 and x = 2.0625. isCentral
 * true means moving right, away from the centre.
 */
using UnityEngine;

public class RightSquareMove : MonoBehaviour
{
    public bool isCentral;
    public float Speed = 0.02f;
    // Update is called once per frame
    void Update()
    {
        if (isCentral)
        {
            transform.position = transform.position + new Vector3(Speed, 0, 0);
            // The bound is tested after the step, so the object can pass an end by up to Speed
            // before it turns.
            if (transform.position.x >= 2.0625f)
            {
                isCentral = false;
            }
        }
        else
        {
            transform.position = transform.position + new Vector3(-Speed, 0, 0);
            if (transform.position.x <= 1.0625f)
            {
                isCentral = true;
            }
        }
    }
}
