/*
 * Gives each flake a random uniform size of 0.1 to 0.5, plus a vertical velocity and a spin drawn
 * from the configured ranges. It then leaves the motion to the Rigidbody2D and destroys the flake
 * once it drops to y = -6. That limit mirrors GameManager, which spawns new flakes at y = 6.
 */
using UnityEngine;

public class SnowMove : MonoBehaviour
{
    //降雪，旋轉的瞬間角速度
    public float minAngularVelocity;
    public float maxAngularVelocity;

    //降雪，往下飄的瞬間速度
    public float minFallingVelocity;
    public float maxFallingVelocity;

    //當下的Type = Vector2
    private Vector2 fallingVelocity;

    //當下的大小設定
    private Vector2 currentScale;
    private float scale;

    void Start()
    {
        scale = Random.Range(0.1f, 0.5f);
        currentScale = new Vector2(scale, scale);
        //速度與Angular Velocity 範圍設定
        fallingVelocity = new Vector2(0f, Random.Range(minFallingVelocity, maxFallingVelocity));
        GetComponent<Rigidbody2D>().angularVelocity = Random.Range(minAngularVelocity, maxAngularVelocity);
        GetComponent<Rigidbody2D>().velocity = fallingVelocity;
        transform.localScale = currentScale;
    }

    void Update()
    {
        //當下降到地平線之下，銷毀
        if(transform.position.y <= (-6f))
        {
            Destroy(gameObject);
        }
    }
}
