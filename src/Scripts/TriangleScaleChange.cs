using UnityEngine;

public class TriangleScaleChange : MonoBehaviour
{
    private float ScaleRate;
    public float FinalX;
    public float Fixed = 1.5625f;
    public float DefaultUnit = 1f;
    // Start is called before the first frame update
    void Start()
    {
        // The scale grows by 1 per Fixed units of horizontal distance from FinalX. Fixed must be
        // nonzero.
        ScaleRate = 1 + (Mathf.Abs(transform.position.x - FinalX) / Fixed);
        transform.localScale = new Vector2(1, 1) * ScaleRate;
    }

    // Update is called once per frame
    void Update()
    {
        ScaleRate = 1 + (Mathf.Abs(transform.position.x - FinalX) / Fixed);
        // Update also multiplies by DefaultUnit.
        transform.localScale = new Vector2(1, 1) * ScaleRate * DefaultUnit;
    }
}
