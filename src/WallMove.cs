using UnityEngine;

public class WallMove : MonoBehaviour
{
    private float XPrimaryosition;

    // Start is called before the first frame update
    void Start()
    {
        XPrimaryosition = -transform.position.x;

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.Lerp(transform.position,
            new Vector2(XPrimaryosition, transform.position.y), 0.05f);
        if (Mathf.Abs(transform.position.x - XPrimaryosition) <= 0.001f)
        {
            transform.position = new Vector2(XPrimaryosition, transform.position.y);
            XPrimaryosition = -XPrimaryosition;
         }

    }

}
