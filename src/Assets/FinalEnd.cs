/*
 * Acts as the goal zone: anything entering has its speed set to VelocityTrim, and while the ball
 * stays inside it is scaled down in proportion to its distance from the centre. Reaching the
 * centre marks the level finished on GameManager, removes the ball and the counter, and plays
 * effects. After a delay it saves progress and loads the next scene.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.SceneManagement;
public class FinalEnd : MonoBehaviour
{   
    //在GAME中，完成時播放的聲音/GameObject。
    public GameObject SplinteringLowAudioPrefabs;
    public GameObject FinishedParticalParent;
    //設定初球在終點時減速的比例。
    public float VelocityTrim = 1f;
    private Vector2 BallPosition;
    private Vector2 FinalPosition;
    //設定小球的比例之大小，此變數 = Scale；
    private Vector2 PrimaryBallScale;
    //初始長度設定為0.625f
    private float PrimaryLength;
    //當下長度隨著小球移動，隨時更新
    private float CurrentLength;
    private float AreaRate = 1f;
    //設定GameManager的GameObject
    public GameObject GameManager;

    void Start()
    {
        PrimaryLength = 0.625f;
        PrimaryBallScale = new Vector2(0.5f, 0.5f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity.normalized * (VelocityTrim);
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.name == "Ball")
        {
            //小球與區域中心的向量
            FinalPosition = transform.position;
            BallPosition = collision.gameObject.transform.position;
            Vector2 RangeVector = FinalPosition - BallPosition;

            //小球與中心的距離，並處理小球的大小
            CurrentLength = Vector2.Distance(RangeVector, Vector2.zero);
            // Scale grows linearly with distance: at 0.3125 from the centre the ball becomes 0.5 ×
            // 0.5 = 0.25, and at the 0.1 success radius it is 0.08.
            AreaRate = CurrentLength / PrimaryLength;
            collision.transform.localScale = PrimaryBallScale * AreaRate;

            //若小球的長度小於0.1，代表成功，更改成功相關數值
            if (CurrentLength <= 0.1f)
            {
                GameManager.GetComponent<GameManager>().isFinished = true;
                // Clearing isExit stops GameManager.Restart from running its collision branch, and
                // isFinished stops its counter label from following the destroyed ball.
                GameManager.GetComponent<GameManager>().isExit = false;
                Destroy(collision.gameObject);
                Destroy(GameObject.Find("CollideNumber"));
                Instantiate(SplinteringLowAudioPrefabs).GetComponent<AudioSource>().Play();
                Instantiate(FinishedParticalParent, transform.position, transform.rotation);
                Invoke("LoadNextCustom", 2.5f);
            }
        }
    }


    void LoadNextCustom()
    {
        //關卡通關，若場景編號大於等於3則跳出廣告
        if (Advertisement.IsReady())
        {
            if (SceneManager.GetActiveScene().buildIndex >= 3)
            {
                Advertisement.Show();
            }
        }
        
        //目前歷史關卡紀錄
        if (PlayerPrefs.GetInt("Customs") <= SceneManager.GetActiveScene().buildIndex) 
        {
            // Customs holds the highest unlocked scene index and only rises: finishing scene 5
            // with a stored 5 saves 6.
            PlayerPrefs.SetInt("Customs", SceneManager.GetActiveScene().buildIndex + 1);
            PlayerPrefs.Save();
        }

        // Scene 20 wraps back to scene 0 instead of loading index 21.
        if (SceneManager.GetActiveScene().buildIndex != 20)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

        else
        {
            SceneManager.LoadScene(0);
        }
    }
}
