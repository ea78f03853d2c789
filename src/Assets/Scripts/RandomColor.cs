/*
 * Keeps a sprite drifting between random half-transparent colours: each frame it blends the
 * renderer's colour a fixed fraction toward a target, and once the RGB distance is almost zero it
 * picks a new target.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour
{

    private Color ItsColor; //主体实际颜色


    private Color CurrentColor; //已经变换的颜色
    /// <summary>
    /// Starts true so the first Update picks a target.
    /// </summary>
    private bool isChangedColor = true;

    /// <summary>
    /// Fraction of the gap closed per frame; 0.05 leaves 95%, so a gap of 1 drops below 0.0001
    /// after about 180 frames (0.95^180).
    /// </summary>
    public float SpeedLow = 0.05f; //颜色变换速度

    private float RED, BLUE, GREEN, ColorDistance;

    // Start is called before the first frame update
    void Start()
    {
        CurrentColor = new Color(Random.Range(0f, 1), Random.Range(0f, 1), Random.Range(0f, 1), 0.5f);

        GetComponent<SpriteRenderer>().color = CurrentColor;

        ItsColor = CurrentColor;
    }

    // Update is called once per frame
    void Update()
    {


        if (isChangedColor)
            CurrentColor = new Color(RED = Random.Range(0f, 1), GREEN = Random.Range(0f, 1), BLUE = Random.Range(0f, 1), 0.5f); //自身的颜色渐变

        isChangedColor = false;

        GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, CurrentColor, SpeedLow);

        ItsColor = GetComponent<SpriteRenderer>().color;

        // Alpha is left out; both colours hold 0.5.
        ColorDistance = Vector3.Distance(new Vector3(ItsColor.r, ItsColor.g, ItsColor.b), new Vector3(RED, GREEN, BLUE));

        if (ColorDistance <= 0.0001f)
        {
            isChangedColor = true;
        }
    }
}
