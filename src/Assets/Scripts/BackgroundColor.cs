/*
 * Gives a sprite object and each of its direct children a random colour, and gives the object a
 * random uniform scale and a random launch through its Rigidbody2D. It then fades them out
 * together and destroys the object once its own alpha reaches zero. Start fills the per-child
 * colour array that Update steps through each frame, so the child count captured in Start must
 * stay valid for the object's life.
 */
using UnityEngine;

public class ObjectRandom : MonoBehaviour
{
    private Color[] ChildCurrentColor; //child物体的颜色

    private Color CurrentColor; //主体的颜色
    private Vector2 CurrentScale; //此时的大小
    private Vector2 CurrentVelocity; //此时的位置速度
    private float CurrentAngularVelocity; //此时的角速度

    /// <summary>
    /// Alpha removed per frame, not per second: from the starting alpha of 1 the sprite reaches
    /// zero after about 200 frames (1 / 0.005), so the fade time follows the frame rate.
    /// </summary>
    private float ChangeCleartySpeed = 0.005f; //透明度变化速度

    private int ChildrenCount; //子物体的数量

    // Start is called before the first frame update
    void Start()
    {

        ChildrenCount = transform.childCount; //获取子物体数量

        ChildCurrentColor = new Color[ChildrenCount]; //child物体的颜色

        // Float overload, so any spin between -100 and 100 degrees per second, in either
        // direction.
        CurrentAngularVelocity = Random.Range(-100, 100f); //定义角速度
        // Both components are positive, so every object drifts up and to the right.
        CurrentVelocity = new Vector2(Random.Range(0.01f, 1), Random.Range(0.01f, 1)); //定义速度

        float CurrentRandomScale = Random.Range(0.5f, 2); //获得几何体大小的数值，长宽一致


        CurrentScale = new Vector2(CurrentRandomScale, CurrentRandomScale); //平面上的大小属性
        CurrentColor = new Color(Random.Range(0f, 1), Random.Range(0f, 1), Random.Range(0f, 1)); //平面上的颜色属性

        transform.localScale = CurrentScale; //赋予大小

        GetComponent<SpriteRenderer>().color = CurrentColor; //平面上的颜色属性 赋予

        for (int i = 0; i < ChildrenCount; i++)
        {
            ChildCurrentColor[i] = new Color(Random.Range(0f, 1), Random.Range(0f, 1), Random.Range(0f, 1));//剩余子物体的颜色属性
            transform.GetChild(i).GetComponent<SpriteRenderer>().color = ChildCurrentColor[i]; //剩余子物体的颜色属性赋予
        }

        GetComponent<Rigidbody2D>().velocity = CurrentVelocity; //赋予速度
        GetComponent<Rigidbody2D>().angularVelocity = CurrentAngularVelocity; //赋予角速度



    }

    // Update is called once per frame
    void Update()
    {
        // Colour is a struct held in a field, so this decrement only shows once it is written to
        // the renderer below.
        CurrentColor.a -= ChangeCleartySpeed; //主体的透明度逐渐降低


        for (int i = 0; i < ChildrenCount; i++)
        {
            ChildCurrentColor[i].a -= ChangeCleartySpeed; //子物体的透明度逐渐降低
        }

        GetComponent<SpriteRenderer>().color = CurrentColor; //改变颜色


        for (int i = 0; i < ChildrenCount; i++)
        {
            transform.GetChild(i).GetComponent<SpriteRenderer>().color = ChildCurrentColor[i]; //改变颜色
        }

        // Only the main alpha is tested; the children start at the same alpha and lose the same
        // step, so they reach zero on the same frame, and destroying the parent removes them as
        // well.
        if (CurrentColor.a <= 0)
        {
            Destroy(gameObject); //销毁主体
        }
    }
}
