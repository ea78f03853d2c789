/*
 * Runs one level: at start it locates the ball, fills the collision counter, starts a random music
 * clip and one random animated background, then each frame keeps the counter label trailing the
 * ball. When isExit is set, Restart sets RemainNumber to -1, so the next Update destroys the ball
 * and spawns a fresh one from BallPrefab with the counter refilled. FinalEnd sets isFinished and
 * clears isExit once the level is won, which freezes the label and disables that branch. Endless
 * coroutines keep the backgrounds alive by repeatedly instantiating prefabs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//遊戲搜尋出旁邊聲音與Prefabs物件
//設定碰撞次數剩餘數量計數
public class GameManager : MonoBehaviour
{
    //失敗時是否重新再load
    public bool isReload;
    //失敗時，突然出來的object
    public GameObject ReloadObject;
    //重新載入時產生的object
    private GameObject CurrentObject;

    //遊戲BGM
    public AudioClip[] BGM;
    //遊戲時出現的Snow的圖示
    public GameObject[] Snow;
    //降低難度的關卡數量=ReduceDifficultyNumber
    public int ReduceDifficultyNumber;
    //碰撞次數文字介面之GameObject
    public GameObject CollideNumber;
    //碰撞次數文字介面之Text
    public GameObject Number;
    //Ball的Prefab產生的物件
    public GameObject BallPrefab;
    private GameObject Ball;
    //初始碰撞次數，ex:3
    public int PrimaryNumber = 1;
    //剩餘碰撞次數
    public int RemainNumber = 1;
    //遊戲是否結束
    public bool isFinished;
    //碰撞後的splinter
    public GameObject CollideParticalParent;
    public GameObject SplinteringLowAudioPrefabs;
    private GameObject CurrentCollideAudioClip;
    //是否處理碰撞失敗
    public bool isExit = true;

    /*
     * ShadowTypeCount = 背景shadow的種類數目
     * ShadowSquarePrimary = 背景正中央大正方形
     * SquareShadowLayer1 = 第一層background正方形
     * SquareShadowLayer2 = 第二層backgraound正方形
     * SquareShadowLayer3 = 第三層background正方形
     */
    public int ShadowTypeCount;
    public GameObject ShadowSquarePrimary;
    public GameObject SquareShadowLayer1;
    public GameObject SquareShadowLayer2;
    public GameObject SquareShadowLayer3;

    /* 
     * 因為遊戲需要相參方便產生這些遊戲圖形，故抽象出GameObject之UIGameobject==>hold Gameobject之物件
     * Triangle = 三角形
     * Hexagon = 六角形
     * Circle = 圓形
     * Square = 正方形;
     * SquareAndDiamond = 菱形
     * CircleAndTriangle = 圓形三角形
     * SquareAndHexagon = 正方形六角形
     */
    private GameObject UIGameobject;
    public GameObject Triangle;
    public GameObject Hexagon;
    public GameObject Circle;
    public GameObject Square;
    public GameObject SquareAndDiamond;
    public GameObject CircleAndTriangle;
    public GameObject SquareAndHexagon;

    void Start()
    {
        //搜尋物件Ball
        Ball = GameObject.Find("Ball");

        //初始撞擊次數與剩餘次數數量皆等於自訂設定值=PrimaryNumber
        RemainNumber = PrimaryNumber;
        
        //隨機設定BGM
        RandomBGM();
        
        //隨機選擇一種背景圖像
        switch (Random.Range(1, ShadowTypeCount + 1))
        {
            case 1:
                ProduceSquareShadow();break;

            case 2:
                ProduceBasicGeometricInRandom(); break;

            case 3:
                ProduceSnow(); break;
        }
    }

    void Update()
    {
        //若剩餘碰撞次數為<=-1，則重新載入小球
        if (RemainNumber <= -1)
        {
            // PrimaryNumber is restored before the new ball exists, so the label shows the full
            // count on the same frame.
            RemainNumber = PrimaryNumber;
            Destroy(Ball);
            Ball = Instantiate(BallPrefab);
            // Instantiated copies get a "(Clone)" suffix, so the name is reset for lookups by name
            // such as GameObject.Find and the trigger checks in FinalEnd and ForceField.
            Ball.name = "Ball";
        }

        //遊戲未完成時，更新撞擊次數文字並跟隨小球
        if(!isFinished)
        {
            Number.GetComponent<Text>().text = RemainNumber.ToString();
            // The label eases a tenth of the way each frame toward a point 0.625 below the ball.
            CollideNumber.transform.position = Vector2.Lerp(CollideNumber.transform.position, (Vector2)Ball.transform.position + new Vector2(0f, -0.625f), 0.1f);
        }
    }

    //重新讀取目前場景之Scene
    public void Restart()
    {
        //若isReload設定為打開，清除Brust物件並產生重新載入的物件
        //====================================
        //第二個if醒目處：isExit==false => 此時已碰撞完，設定後離開，不然會碰撞多次
        if (isReload)
        {
            GameObject[] BrustFlow = GameObject.FindGameObjectsWithTag("Brust");

            for (int i = 0; i < BrustFlow.Length; i++)
            {
                Destroy(BrustFlow[i]);
            }

            CurrentObject = Instantiate(ReloadObject);
            CurrentObject.name = "CurrentObject";
        }

        if (isExit)
        {
            Instantiate(CollideParticalParent, Ball.transform.position, transform.rotation);
            // Setting -1 rather than decrementing makes the next Update respawn the ball at once,
            // however many collisions remained.
            RemainNumber = -1;
            CurrentCollideAudioClip = Instantiate(SplinteringLowAudioPrefabs, new Vector3(0f, 0f, -10f), Quaternion.Euler(new Vector3(0f, 0f, -10f)));

            //碰撞音樂的音量=0.5
            CurrentCollideAudioClip.GetComponent<AudioSource>().volume = 0.5f;
            CurrentCollideAudioClip.GetComponent<AudioSource>().Play();
        }
    }

    //回到家中=BackToMenu，開啟0號場景
    public void BackToMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

    //產生隨機的basicGeometric
    void ProduceBasicGeometricInRandom()
    {
        //設定遊戲圖形位置==RandomPosition
        Vector2 RandomPosition = new Vector2(Random.Range(-2.8125f, 2f), Random.Range(0f, 5f));

        //設定遊戲圖形旋轉 = RandomRotation
        Vector3 RandomRotation = new Vector3(0f, 0f, Random.Range(0f, 360f));

        //遊戲圖性
        switch (Random.Range(0, 7))
        {
            // The integer draw gives 0 to 6, so each of the seven cases is reachable and
            // UIGameobject is always assigned before Instantiate.
            case 0:UIGameobject = Triangle;break;
            case 1:UIGameobject = Circle;break;
            case 2:UIGameobject = Hexagon;break;
            case 3:UIGameobject = Square;break;
            case 4:UIGameobject = SquareAndDiamond;break;
            case 5:UIGameobject = CircleAndTriangle;break;
            case 6:UIGameobject = SquareAndHexagon;break;
        }

        // One shape appears at once; the coroutine then adds another after each wait of 1 to 1.5
        // seconds plus 0.02 seconds, for as long as this component runs.
        Instantiate(UIGameobject, RandomPosition, Quaternion.Euler(RandomRotation));

        //遊戲開始之初疊加ProduceBasicGeometricIn()
        StartCoroutine(ProduceBasicGeometricIn());
    }

    //在執行中，產生隨機BasicGeometric
    IEnumerator ProduceBasicGeometricIn()
    {
        while (true)
        {
            //新跑出東西的位置&旋轉度與旋轉時間=RandomTime
            Vector2 RandomPosition = new Vector2(Random.Range(-2.8125f, 2f), Random.Range(0f, 5f));
            Vector3 RandomRotation = new Vector3(0f, 0f, Random.Range(0f, 360f));
            float RandomTime = Random.Range(1f, 1.5f);
            yield return new WaitForSeconds(RandomTime);

            //遊戲圖像
            switch (Random.Range(0, 7))
            {
                case 0: UIGameobject = Triangle; break;
                case 1: UIGameobject = Circle; break;
                case 2: UIGameobject = Hexagon; break;
                case 3: UIGameobject = Square; break;
                case 4: UIGameobject = SquareAndDiamond; break;
                case 5: UIGameobject = CircleAndTriangle; break;
                case 6: UIGameobject = SquareAndHexagon; break;
            }
            Instantiate(UIGameobject, RandomPosition, Quaternion.Euler(RandomRotation));
            yield return new WaitForSeconds(0.02f);
        }
    }

    //產生正方形Shadow的所有函數所需要的所有參數
    void ProduceSquareShadow()
    {
        //在原位產生正中大正方形
        Instantiate(ShadowSquarePrimary);
        // The three layers spawn on separate timers whose ranges are 1, 1.5 and 3 times the 1 to
        // 1.5 second base, so later layers appear less often.
        StartCoroutine(ProduceSquareLayer1Shadow());
        StartCoroutine(ProduceSquareLayer2Shadow());
        StartCoroutine(ProduceSquareLayer3Shadow());
    }

    //產生正方形Shadow的第一層
    IEnumerator ProduceSquareLayer1Shadow()
    {
        // Each loop waits first, so no layer square appears until its first delay has passed.
        while (true)
        {
            float RandomOccurenceTime = Random.Range(1f, 1.5f);
            yield return new WaitForSeconds(RandomOccurenceTime);
            Instantiate(SquareShadowLayer1);
        }
    }

    //產生正方形Shadow的第二層
    IEnumerator ProduceSquareLayer2Shadow()
    {
        while (true)
        {
            float RandomOccurenceTime = Random.Range(1.5f, 2.25f);
            yield return new WaitForSeconds(RandomOccurenceTime);
            Instantiate(SquareShadowLayer2);
        }
    }

    //產生正方形Shadow的最終層
    IEnumerator ProduceSquareLayer3Shadow()
    {
        while (true)
        {
            float RandomOccurenceTime = Random.Range(3f, 4.5f);
            yield return new WaitForSeconds(RandomOccurenceTime);
            Instantiate(SquareShadowLayer3);
        }
    }

    //產生Snow
    void ProduceSnow()
    {
        //先產生30個Snow，之後在新增Snow
        for (int i = 0; i < 30; i++)
        {
            // The first 30 flakes fill the visible band from -5 to 5 so the screen is not empty at
            // start; later ones start at y = 6, and SnowMove destroys them at -6.
            Vector2 SnowPosition = new Vector2(Random.Range(-2.8125f, 2.8125f), Random.Range(-5f, 5f));
            // Quaternion.Euler of a zero vector is the identity rotation, and Snow needs at least
            // one prefab for the index draw.
            Instantiate(Snow[Random.Range(0, Snow.Length)], SnowPosition, Quaternion.Euler(Vector2.zero));
        }
        StartCoroutine(ProduceSnowPrefabs());
    }

    IEnumerator ProduceSnowPrefabs()
    {
        while (true)
        {
            float RandomTime = Random.Range(0.5f, 1f);
            yield return new WaitForSeconds(RandomTime);
            Instantiate(Snow[Random.Range(0, Snow.Length)], new Vector2(Random.Range(-2.8125f, 2.8125f),6f), Quaternion.Euler(Vector2.zero));
        }
    }

    //產生BGM
    void RandomBGM()
    {
        // BGM needs at least one clip, since an empty array leaves no valid index.
        GetComponent<AudioSource>().clip = BGM[Random.Range(0, BGM.Length)];
        GetComponent<AudioSource>().Play();
    }
}
