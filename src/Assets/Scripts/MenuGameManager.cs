/*
 * Runs the main menu. On first launch it stores a level count of 1 in PlayerPrefs; on Start it
 * shows an ad if one is ready, plays a random music clip, records the panels' home positions and
 * starts endless coroutines that spawn shadow squares, geometric shapes and snowflakes. Level
 * buttons beyond the stored "Customs" count are disabled and dimmed. Button handlers set paired
 * flags that Update reads every frame to slide the rule panel and the start panel toward an open
 * spot or back home, and the numbered handlers load scenes by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MenuGameManager : MonoBehaviour
{

    public AudioClip[] BGM;

    public GameObject[] Snow;

    /// <summary>
    /// Each panel has an open flag and a close flag; the handlers set one and clear the other, so
    /// at most one Lerp per panel runs in a frame.
    /// </summary>
    private bool isTouchedRule = false;
    /// <summary>
    /// Starts true, so from the first frame Update holds the rule panel at the position saved in
    /// Start.
    /// </summary>
    private bool isTouchedRuleClose = true;
    private bool isTouchedStartPanel = false;

    /// <summary>
    /// Both start-panel flags begin false, so that panel stays where the scene placed it until a
    /// button is pressed.
    /// </summary>
    private bool isTouchedStartPanelClose = false;

    /// <summary>
    /// Captured in Start before anything moves; used as the target when a panel is closed.
    /// </summary>
    private Vector2 RulePrimaryPosition;
    private Vector2 StartPanelPrimaryPosition;

    private GameObject UIGameobject;

    public GameObject Rule, StartPanel;
    public GameObject Triangle, Hexagon, Circle, Square, SquareAndDiamond;
    public GameObject CircleAndTriangle, SquareAndHexagon;
    public GameObject SquareShadowLayer1, SquareShadowLayer2, SquareShadowLayer3;

    /// <summary>
    /// Level buttons in order; index i is unlocked when the stored count is greater than i.
    /// </summary>
    public GameObject[] FinishedCustoms;

    void Awake()
    {
        // GetInt returns 0 for a missing key, so 0 means the defaults were never written.
        int is_seted = PlayerPrefs.GetInt("isSeted");

        if (is_seted == 0)
        {
            // Written together with the flag, so an existing progress value is not reset on later
            // launches.
            PlayerPrefs.SetInt("Customs", 1);

            PlayerPrefs.SetInt("isSeted", 1);

            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        
        RandomBGM();
        // Must be read before any button press, since the close flags pull the panels back to
        // these points.
        StartPanelPrimaryPosition = StartPanel.transform.position;
        RulePrimaryPosition = Rule.transform.position;
        ProduceSquareShadow();
        ProduceBasicGeometric();
        ProduceSnow();

        // A stored 1 leaves only index 0 enabled; a stored 3 keeps indices 0 to 2 and locks index
        // 3 onward.
        int completedCustoms = PlayerPrefs.GetInt("Customs");

        for (int i = 0; i < FinishedCustoms.Length; i++)
        {
            if (i > completedCustoms-1)
            {
                FinishedCustoms[i].GetComponent<Button>().enabled = false;
                // Children 1 and 2 are dimmed as well, so every entry needs at least three
                // children; child 0 keeps its colour.
                FinishedCustoms[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);
                FinishedCustoms[i].transform.GetChild(1).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);
                FinishedCustoms[i].transform.GetChild(2).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (isTouchedRule)
        {
            // Moves 10% of the remaining distance each frame, so the panel eases in and slows near
            // the centre; speed follows frame rate.
            Rule.transform.position = Vector2.Lerp(Rule.transform.position, Vector2.zero, 0.1f);
        }

        if (isTouchedRuleClose)
        {
            Rule.transform.position = Vector2.Lerp(Rule.transform.position, RulePrimaryPosition, 0.1f);
        }

        if (isTouchedStartPanel)
        {
            // Open position sits slightly below the centre.
            StartPanel.transform.position = Vector2.Lerp(StartPanel.transform.position, new Vector2(0, -0.25f), 0.1f);
        }

        if (isTouchedStartPanelClose)
        {
            StartPanel.transform.position = Vector2.Lerp(StartPanel.transform.position, StartPanelPrimaryPosition, 0.1f);
        }

    }

    /// <summary>
    /// The three layers run independently; their longer waits make higher layers spawn less often.
    /// </summary>
    private void ProduceSquareShadow()
    {
        StartCoroutine(ProduceSquareLayer1Shadow());
        StartCoroutine(ProduceSquareLayer2Shadow());
        StartCoroutine(ProduceSquareLayer3Shadow());
    }

    private IEnumerator ProduceSquareLayer1Shadow()
    {
        while (true)
        {
            // Float overload, so the wait is anywhere from 1 to 1.5 seconds; the loop runs until
            // the coroutine stops or this object is destroyed.
            float RandomTime = Random.Range(1f, 1.5f);
            yield return new WaitForSeconds(RandomTime);
            // No position is passed, so the prefab's own position and rotation are used.
            Instantiate(SquareShadowLayer1);
        }
    }

    private IEnumerator ProduceSquareLayer2Shadow()
    {
        while (true)
        {
            float RandomTime = Random.Range(1.5f, 2.25f);
            yield return new WaitForSeconds(RandomTime);
            Instantiate(SquareShadowLayer2);
        }
    }

    private IEnumerator ProduceSquareLayer3Shadow()
    {
        while (true)
        {
            float RandomTime = Random.Range(3f, 4.5f);
            yield return new WaitForSeconds(RandomTime);
            Instantiate(SquareShadowLayer3);
        }
    }

    private void ProduceBasicGeometric()
    {
        // X spans -2.8125 to 2 and Y spans 0 to 5.
        Vector2 RandomPosition = new Vector2(Random.Range(-2.8125f, 2f), Random.Range(0, 5f));
        Vector3 RandomRotation = new Vector3(0, 0, Random.Range(0, 360f));

        // The integer overload excludes the upper bound, so 0 to 6 map onto the seven cases and
        // UIGameobject is always assigned.
        switch (Random.Range(0, 7))
        {
            case 0:
                UIGameobject = Triangle;
                break;
            case 1:
                UIGameobject = Circle;
                break;
            case 2:
                UIGameobject = Hexagon;
                break;
            case 3:
                UIGameobject = Square;
                break;
            case 4:
                UIGameobject = SquareAndDiamond;
                break;
            case 5:
                UIGameobject = CircleAndTriangle;
                break;
            case 6:
                UIGameobject = SquareAndHexagon;
                break;
        }

        // One shape appears at once, then the coroutine keeps adding more.
        Instantiate(UIGameobject, RandomPosition, Quaternion.Euler(RandomRotation));

        StartCoroutine(ProduceBasicGeometricInRandom());
    }

    /// <summary>
    /// Each cycle waits 1 to 1.5 seconds, spawns a shape, then waits 0.02 seconds more.
    /// </summary>
    private IEnumerator ProduceBasicGeometricInRandom()
    {
        while (true)
        {
            Vector2 RandomPosition = new Vector2(Random.Range(-2.8125f, 2f), Random.Range(0, 5f));
            Vector3 RandomRotation = new Vector3(0, 0, Random.Range(0, 360f));
            float RandomTime = Random.Range(1f, 1.5f);


            // Position and rotation are chosen before the wait and used after it.
            yield return new WaitForSeconds(RandomTime);


            GameObject UIGameobject = new GameObject("Empty");

            Destroy(GameObject.Find("Empty"));

            switch (Random.Range(0, 7))
            {
                case 0:
                    UIGameobject = Triangle;
                    break;
                case 1:
                    UIGameobject = Circle;
                    break;
                case 2:
                    UIGameobject = Hexagon;
                    break;
                case 3:
                    UIGameobject = Square;
                    break;
                case 4:
                    UIGameobject = SquareAndDiamond;
                    break;
                case 5:
                    UIGameobject = CircleAndTriangle;
                    break;
                case 6:
                    UIGameobject = SquareAndHexagon;
                    break;
            }

            // Same seven-way pick as ProduceBasicGeometric, drawn again each cycle.
            Instantiate(UIGameobject, RandomPosition, Quaternion.Euler(RandomRotation));

            yield return new WaitForSeconds(0.02f);
        }
    }

    private void ProduceSnow()
    {

        // Thirty flakes spread over the whole height fill the screen at once instead of starting
        // empty.
        for (int i = 0; i < 30; i++)
        {
            Vector2 RandomPosition = new Vector2(Random.Range(-2.8125f, 2.8125f), Random.Range(-5, 5f));

            // Snow must hold at least one prefab; Quaternion.Euler of a zero vector is no
            // rotation.
            Instantiate(Snow[Random.Range(0, Snow.Length)], RandomPosition, Quaternion.Euler(Vector2.zero));
        }

        StartCoroutine(ProduceSnowPrefabs());
    }

    private IEnumerator ProduceSnowPrefabs()
    {
        while (true)
        {
            float RandomTime = Random.Range(0.5f, 1f);

            yield return new WaitForSeconds(RandomTime);

            // Later flakes start at y = 6, above the -5 to 5 band used for the first batch.
            Instantiate(Snow[Random.Range(0, Snow.Length)], new Vector2(Random.Range(-2.8125f, 2.8125f), 6), Quaternion.Euler(Vector2.zero));
        }

    }

    public void OnRuleButton()
    {
        isTouchedRule = true;
        isTouchedRuleClose = false;
        // A new half-transparent random tint each time the panel opens.
        Rule.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 0.5f);
    }

    public void OnCloseButton()
    {
        isTouchedRule = false;
        isTouchedRuleClose = true;
    }

    public void OnStartButton()
    {
        isTouchedStartPanel = true;
        isTouchedStartPanelClose = false;
        StartPanel.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 0.5f);
        // Only the panel's first child gets its own tint.
        StartPanel.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 0.5f);
    }

    public void OnStartPanelCloseButton()
    {
        isTouchedStartPanel = false;
        isTouchedStartPanelClose = true;
    }

    public void OnCustomNumberButtom1()
    {
        // Each numbered handler loads the scene whose build index equals its number, 1 to 40.
        SceneManager.LoadScene(1);
    }

    public void OnCustomNumberButtom2()
    {
        SceneManager.LoadScene(2);
    }

    public void OnCustomNumberButtom3()
    {
        SceneManager.LoadScene(3);
    }

    public void OnCustomNumberButtom4()
    {
        SceneManager.LoadScene(4);
    }

    public void OnCustomNumberButtom5()
    {
        SceneManager.LoadScene(5);
    }

    public void OnCustomNumberButtom6()
    {
        SceneManager.LoadScene(6);
    }

    public void OnCustomNumberButtom7()
    {
        SceneManager.LoadScene(7);
    }
    public void OnCustomNumberButtom8()
    {
        SceneManager.LoadScene(8);
    }

    public void OnCustomNumberButtom9()
    {
        SceneManager.LoadScene(9);
    }

    public void OnCustomNumberButtom10()
    {
        SceneManager.LoadScene(10);
    }
    public void OnCustomNumberButtom11()
    {
        SceneManager.LoadScene(11);
    }
    public void OnCustomNumberButtom12()
    {
        SceneManager.LoadScene(12);
    }
    public void OnCustomNumberButtom13()
    {
        SceneManager.LoadScene(13);
    }
    public void OnCustomNumberButtom14()
    {
        SceneManager.LoadScene(14);
    }
    public void OnCustomNumberButtom15()
    {
        SceneManager.LoadScene(15);
    }
    public void OnCustomNumberButtom16()
    {
        SceneManager.LoadScene(16);
    }
    public void OnCustomNumberButtom17()
    {
        SceneManager.LoadScene(17);
    }

    public void OnCustomNumberButtom18()
    {
        SceneManager.LoadScene(18);
    }
    public void OnCustomNumberButtom19()
    {
        SceneManager.LoadScene(19);
    }
    public void OnCustomNumberButtom20()
    {
        SceneManager.LoadScene(20);
    }
    public void OnCustomNumberButtom21()
    {
        SceneManager.LoadScene(21);
    }
    public void OnCustomNumberButtom22()
    {
        SceneManager.LoadScene(22);
    }
    public void OnCustomNumberButtom23()
    {
        SceneManager.LoadScene(23);
    }
    public void OnCustomNumberButtom24()
    {
        SceneManager.LoadScene(24);
    }
    public void OnCustomNumberButtom25()
    {
        SceneManager.LoadScene(25);
    }
    public void OnCustomNumberButtom26()
    {
        SceneManager.LoadScene(26);
    }
    public void OnCustomNumberButtom27()
    {
        SceneManager.LoadScene(27);
    }
    public void OnCustomNumberButtom28()
    {
        SceneManager.LoadScene(28);
    }
    public void OnCustomNumberButtom29()
    {
        SceneManager.LoadScene(29);
    }
    public void OnCustomNumberButtom30()
    {
        SceneManager.LoadScene(30);
    }
    public void OnCustomNumberButtom31()
    {
        SceneManager.LoadScene(31);
    }
    public void OnCustomNumberButtom32()
    {
        SceneManager.LoadScene(32);
    }
    public void OnCustomNumberButtom33()
    {
        SceneManager.LoadScene(33);
    }
    public void OnCustomNumberButtom34()
    {
        SceneManager.LoadScene(34);
    }
    public void OnCustomNumberButtom35()
    {
        SceneManager.LoadScene(35);
    }
    public void OnCustomNumberButtom36()
    {
        SceneManager.LoadScene(36);
    }
    public void OnCustomNumberButtom37()
    {
        SceneManager.LoadScene(37);
    }
    public void OnCustomNumberButtom38()
    {
        SceneManager.LoadScene(38);
    }
    public void OnCustomNumberButtom39()
    {
        SceneManager.LoadScene(39);
    }
    public void OnCustomNumberButtom40()
    {
        SceneManager.LoadScene(40);
    }

    public void OnQuitButton()
    {
        // Application.Quit has no effect while running in the editor.
        Application.Quit();
    }

    private void RandomBGM()
    {
        // BGM must not be empty; the AudioSource on this object is reused for every clip.
        GetComponent<AudioSource>().clip = BGM[Random.Range(0, BGM.Length)];
        GetComponent<AudioSource>().Play();
    }
}
