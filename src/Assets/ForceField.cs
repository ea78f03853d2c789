/*
 * Pushes or pulls the ball on every physics step it stays inside the trigger. The force has a
 * fixed size, TrimRito, along the line to the zone's centre, so its strength does not fade with
 * distance. isRepulsiveForce flips it to point away from the centre.
 */
using UnityEngine;
//作用在小球產生受力，分為吸引與排斥
public class ForceField : MonoBehaviour
{
    //若受力之區域是負方向，則物體被推離使運動
    public bool isRepulsiveForce;
    //小球的位置
    private Vector2 BallPosition;
    //受力之作用區域之中心=CurrentPosition
    private Vector2 CurrentPosition;
    //受力多寡呈現數=TrimRito
    public float TrimRito = 50f;
    //當下的力
    private Vector2 Force;

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.name == "Ball")
        {
            //BallPosition = 小球的位置、CurrentPosition = 產生作用區域的位置
            CurrentPosition = transform.position;
            BallPosition = collision.gameObject.transform.position;
            Vector2 DirectionVector = CurrentPosition - BallPosition;

            //產生作用力的向量，Force = TrimRito * 兩物體間之單位向量
            Force = TrimRito * DirectionVector.normalized;

            if (isRepulsiveForce)
            {
                Force = -Force;
            }

            collision.GetComponent<Rigidbody2D>().AddForce(Force);
        }
    }
}
