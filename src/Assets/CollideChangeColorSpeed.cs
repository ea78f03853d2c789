/*
 * Keeps the sprite easing toward a random color whose channels never exceed the sprite's starting
 * red value, and picks a fresh target on every 2D collision. The collision callback only raises a
 * flag; Update draws the new color and closes ColorChangeSpeed of the remaining gap each frame.
 */
using UnityEngine;
//碰撞隨機更改顏色
public class CollideChangeColorSpeed : MonoBehaviour
{
    private Color CurrentColor;
    private float ThisColorRange;
    public float ColorChangeSpeed = 0.1f;
    private bool isCollided;

    void Start()
    {
        ThisColorRange = GetComponent<SpriteRenderer>().color.r;
        CurrentColor = new Color(Random.Range(0f, ThisColorRange), Random.Range(0f, ThisColorRange), Random.Range(0f, ThisColorRange));
        GetComponent<SpriteRenderer>().color = CurrentColor;
    }

    void Update()
    {
        if (isCollided)
        {
            CurrentColor = new Color(Random.Range(0f, ThisColorRange), Random.Range(0f, ThisColorRange), Random.Range(0f, ThisColorRange));
            isCollided = false;
        }
        GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, CurrentColor, ColorChangeSpeed);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        isCollided = true;
    }
}
