/*
 * Drives an object in an endless pulse: it lerps its scale toward TargetScale while isShrinked is
 * set, then toward ShrinkedScale while isExpended is set. Each phase hands over to the other by
 * swapping the two flags once the chosen axis comes close enough. The axis tested comes from
 * isJudgedByX, and Start scales the closeness tolerance by how far the target length sits from
 * ShrinkedLength.
 */
using UnityEngine;
//使物體伸縮，判斷式_isJudgedByX_是用X還是Y作為伸縮與否的判斷式
public class ChangeScale : MonoBehaviour
{
    //此物件是否縮小或放大
    public bool isShrinked;
    public bool isExpended;
    //serialized field，縮小的長度
    [SerializeField]
    public float ShrinkedLength;

    //縮小的比例
    public Vector2 ShrinkedScale;
    //放大的比例
    public Vector2 TargetScale;
    //放大的Rato
    public float LerpRate = 0.15f;
    //放大倍率的恆定不變量
    private float ChangeScaleTrim = 1f;
    //判斷是否為使用X輸入
    public bool isJudgedByX;
    //縮小放大的判斷條件
    private float FirstJudgeCondition = 1f;
    private float SecondJudgeCondition = 1f;

    void Start()
    {
        //若為Judged_By_X，第一個判斷條件Condition會選用x，反之為Y
        if (isJudgedByX)
        {
            FirstJudgeCondition = TargetScale.x;
        }

        else
        {
            FirstJudgeCondition = TargetScale.y;
        }

        //調整參數=(初判斷值-縮小長度/0.5f)
        ChangeScaleTrim = (FirstJudgeCondition - ShrinkedLength) / 0.5f;
    }

    void Update()
    {
        //若物體被縮小，則放大，_isJudgedByX_判斷與自訂數值
        if (isShrinked)
        {
            transform.localScale = Vector2.Lerp(transform.localScale, TargetScale, LerpRate);
            if (isJudgedByX)
            {
                FirstJudgeCondition = transform.localScale.x;
                SecondJudgeCondition = TargetScale.x;
            }

            else
            {
                FirstJudgeCondition = transform.localScale.y;
                SecondJudgeCondition = TargetScale.y;
            }


            // On arrival the scale is snapped exactly and the flags flip, so the shrink block
            // below starts in this same frame.
            if(Mathf.Abs(FirstJudgeCondition - SecondJudgeCondition) <= (0.01f * ChangeScaleTrim))
            {
                transform.localScale = TargetScale;
                isShrinked = false;
                isExpended = true;
            }
        }

        //若放大，則等比例縮到ShrinkedScale
        if (isExpended)
        {
            transform.localScale = Vector2.Lerp(transform.localScale, ShrinkedScale, LerpRate);

            if (isJudgedByX)
            {
                FirstJudgeCondition = transform.localScale.x;
                SecondJudgeCondition = ShrinkedScale.x;
            }

            else
            {
                FirstJudgeCondition = transform.localScale.y;
                SecondJudgeCondition = ShrinkedScale.y;
            }


            if (FirstJudgeCondition - SecondJudgeCondition <= (0.01f * ChangeScaleTrim))
            {
                transform.localScale = ShrinkedScale;
                isShrinked = true;
                isExpended = false;
            }
        }
    }
}
