/*
 * Launches a fragment with a random spin and velocity drawn from inspector ranges, eases its scale
 * toward TargetScale and fades both its own sprite and the sprite found under its first child. It
 * destroys itself when that child colour's alpha is used up. Start reads both colours once, and
 * Update keeps lowering those cached copies and writing them back.
 */
using UnityEngine;

public class CollidePartical : MonoBehaviour
{

    public Vector2 TargetScale;

    private float AngularVolecity;

    private Vector2 Velocity;

    /// <summary>
    /// Fraction of the remaining gap closed each frame; e.g. 0.1 from scale 1 toward 0 gives 0.9,
    /// 0.81, 0.729, nearing the target without landing exactly on it.
    /// </summary>
    public float ScaleTrim;

    /// <summary>
    /// ChangeCleartySpeed is the alpha step per frame; at 0.001 an opaque child needs about 1000
    /// frames to vanish.
    /// </summary>
    public float MinAngularVolecity, MaxAngularVolecity, MinVelocity, MaxVelocity,ChangeCleartySpeed = 0.001f;

    private Color CurrentColor,ChildCurrentColor;
    // Start is called before the first frame update
    void Start()
    {

        AngularVolecity = Random.Range(MinAngularVolecity,MaxAngularVolecity); //随机出碎片转向速度

        GetComponent<Rigidbody2D>().angularVelocity = AngularVolecity; //转向速度赋予

        Velocity = new Vector2(Random.Range(MinVelocity, MaxVelocity), Random.Range(MinVelocity, MaxVelocity)); //速度赋予

        GetComponent<Rigidbody2D>().velocity = Velocity; //位置赋予

        CurrentColor = GetComponent<SpriteRenderer>().color;

        // GetComponentInChildren checks the first child itself before its descendants, so the
        // object must have at least one child.
        ChildCurrentColor = transform.GetChild(0).GetComponentInChildren<SpriteRenderer>().color;


    }

    // Update is called once per frame
    void Update()
    {

        transform.localScale = Vector2.Lerp(transform.localScale, TargetScale, ScaleTrim);

        CurrentColor.a -= ChangeCleartySpeed;

        ChildCurrentColor.a -= ChangeCleartySpeed;

        GetComponent<SpriteRenderer>().color = CurrentColor;

        transform.GetChild(0).GetComponentInChildren<SpriteRenderer>().color = ChildCurrentColor;

        // The child alpha, not the main one, decides when the fragment is removed.
        if (ChildCurrentColor.a <= 0)
        {
            Destroy(gameObject);
        }
    }
}
