using UnityEngine;

public class ScaleWithLowTriangle : MonoBehaviour
{
    private float ScaleRate;
    public float Final;
    public float Fixed = 1.5625f;
    // Start is called before the first frame update
    void Start()
    {
        // The scale grows by 1 per Fixed units of vertical distance from Final, e.g. 3.125 away
        // gives 3. Fixed must be nonzero.
        ScaleRate = 1 + (Mathf.Abs(transform.position.y - Final) / Fixed);
        transform.localScale = new Vector2(1,1) * ScaleRate;
    }

    // Update is called once per frame
    void Update()
    {
        ScaleRate = 1 + (Mathf.Abs(transform.position.y - Final) / Fixed);
        transform.localScale = new Vector2(1, 1) * ScaleRate;
    }
}
