/*
 * Gives itself and its first two children one random half-transparent colour. It then moves to the
 * origin while growing toward scale 2, moves on toward x = 4 while shrinking, and destroys itself
 * on arrival. It needs at least two children.
 */
using UnityEngine;

public class CustomNumberMove : MonoBehaviour
{
    private Vector2 TargetPosition;
    private float ScaleRate;
    // Start is called before the first frame update
    void Start()
    {
        Color TempColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 0.5f);
        GetComponent<SpriteRenderer>().color = TempColor;
        transform.GetChild(0).GetComponent<SpriteRenderer>().color = TempColor;
        transform.GetChild(1).GetComponent<SpriteRenderer>().color = TempColor;
        TargetPosition = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.Lerp(transform.position, TargetPosition, 0.1f);
        // Scale is 2 at x = 0 and drops by a quarter per unit of |x|, e.g. x = 2 gives 1.5 and x =
        // 4 gives 1.
        ScaleRate = 2 - Mathf.Abs((transform.position).x) / 4;
        transform.localScale = new Vector2(ScaleRate, ScaleRate);
        if (Mathf.Abs(transform.position.x) <= 0.01f) {
            transform.position = Vector2.zero;
            TargetPosition = new Vector2(4f, 0);
        }
        // The lerp never reaches x = 4 exactly, so the 0.01 tolerance ends the run.
        if (4 - transform.position.x <= 0.01f) {
            Destroy(gameObject);
        }
    }
}
