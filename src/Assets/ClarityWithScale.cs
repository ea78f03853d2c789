/*
 * Each frame sets the sprite's alpha to the starting scale length divided by the current one, so
 * doubling the scale halves the alpha, and a zero scale divides by zero.
 */
using UnityEngine;

//藉由改變物件的大小_scale_改變其物件的alpha值
public class ClarityWithScale : MonoBehaviour
{
    private Color CurrentColor;
    private Vector2 PrimaryScale;
    private float RatioOfScale;

    void Start()
    {
        PrimaryScale = transform.localScale;
        CurrentColor = GetComponent<SpriteRenderer>().color;
    }

    void Update()
    {
        //計算初始長度到當下長度的比例
        RatioOfScale = Vector2.Distance(PrimaryScale, Vector2.zero) / Vector2.Distance(transform.localScale, Vector2.zero);

        //該隨著縮小而更改顏色的transparent
        CurrentColor.a = RatioOfScale;
        GetComponent<SpriteRenderer>().color = CurrentColor;
    }
}
