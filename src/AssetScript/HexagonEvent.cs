/*
 * Spins the object about z and keeps its sprite and each direct child's sprite drifting between
 * random colours. Start gives every sprite a random colour. Each Update moves every colour a tenth
 * of the way toward its target, and picks a new random target once the colour's RGB comes within
 * 0.001 of it. The child arrays are sized from childCount in Start, so children added later are
 * not animated.
 */
using UnityEngine;

public class HexagonEvent : MonoBehaviour
{
    public bool isRotate = true;
    public float RotateSpeed = 1f;
    private Color RandomColor, ParentTargetColor;
    /// <summary>
    /// These hold RGB copies of the current and target colours so Vector3.Distance can test
    /// closeness. Both start at zero, so the first Update picks a target.
    /// </summary>
    private Vector3 ParentColorCurrentDistance, ParentTargetColorDistance;
    private Color[] ChildTargetColor;
    private Vector3[] ChildColorCurrentDistance, ChildTargetColorDistance;
    private int ChildCount;
    void Start()
    {
        ChildCount = transform.childCount;
        ChildTargetColor = new Color[ChildCount];
        ChildColorCurrentDistance = new Vector3[ChildCount];
        ChildTargetColorDistance = new Vector3[ChildCount];
        RandomColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        GetComponent<SpriteRenderer>().color = RandomColor;
        for (int ChildNumber = 0; ChildNumber < ChildCount; ChildNumber++) {
            RandomColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color = RandomColor;
        }
    }
    void Update()
    {
        if(isRotate)
        {
            // Turns RotateSpeed degrees per frame, so the spin rate follows the frame rate.
            transform.Rotate(new Vector3(0, 0, 1), RotateSpeed);
        }
        
        if (Vector3.Distance(ParentColorCurrentDistance, ParentTargetColorDistance) <= 0.001f) {
            ParentTargetColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            ParentTargetColorDistance = new Vector3(ParentTargetColor.r, ParentTargetColor.g, ParentTargetColor.b);
        }
        GetComponent<SpriteRenderer>().color 
            = Color.Lerp(GetComponent<SpriteRenderer>().color, ParentTargetColor, 0.1f);
        // Recorded after the lerp, so the next frame's check compares this frame's result.
        ParentColorCurrentDistance 
            = new Vector3(GetComponent<SpriteRenderer>().color.r
            , GetComponent<SpriteRenderer>().color.g
            , GetComponent<SpriteRenderer>().color.b);

        for (int ChildNumber = 0; ChildNumber < ChildCount; ChildNumber++) {
            // Each child follows the same scheme as the parent, with its own target.
            if (Vector3.Distance(ChildColorCurrentDistance[ChildNumber], ChildTargetColorDistance[ChildNumber]) <= 0.001f)
            {
                ChildTargetColor[ChildNumber]
                    = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                ChildTargetColorDistance[ChildNumber]
                    = new Vector3(ChildTargetColor[ChildNumber].r
                    , ChildTargetColor[ChildNumber].g
                    , ChildTargetColor[ChildNumber].b);
            }

            transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color
                = Color.Lerp(transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color
                , ChildTargetColor[ChildNumber]
                , 0.1f);

            ChildColorCurrentDistance[ChildNumber]
                = new Vector3(transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color.r
                , transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color.g
                , transform.GetChild(ChildNumber).GetComponent<SpriteRenderer>().color.b);

        }
        
    }
}
