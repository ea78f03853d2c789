/*
 * Lets the player drag the ball with the mouse, held to y ≤ -3, and fling it on release.
 * yetShooted is true until release, and after that all mouse input is ignored. Release also sets
 * isShooted on BallCollideEvent.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour
{
    private Camera MainCamera;
    private bool yetShooted = true;
    public float Trim = 1f;

    private void OnMouseDown()
    {
        if (yetShooted) {
            // Zeroes the velocity only when the ball already sits at or below the launch line y =
            // -3.
            if (transform.position.y <= -3f) {
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
            
        }
    }

    private void OnMouseDrag()
    {
        if (yetShooted)
        {
            Vector2 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Cursor targets above y = -3 are clamped onto that line. Each frame the ball covers a
            // tenth of the remaining gap.
            if (newPosition.y >= -3f)
            {
                transform.position = Vector2.Lerp(transform.position, new Vector2(newPosition.x, -3f), 0.1f);
            }
            else {
                transform.position = Vector2.Lerp(transform.position, newPosition, 0.1f);
            }
                
        }
    }

    private void OnMouseUp()
    {
        if (yetShooted)
        {
            Vector2 oldPosition = GetComponent<Rigidbody2D>().position;
            Vector2 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The force points from the ball toward the cursor, scaled by Trim, e.g. a cursor 2
            // units to the right with Trim 100 gives (200, 0).
            Vector2 force = (newPosition - oldPosition)*Trim;
            
            GetComponent<Rigidbody2D>().AddForce(force);
            yetShooted = false;
            GetComponent<BallCollideEvent>().isShooted = true;
            
        }
    }
}
