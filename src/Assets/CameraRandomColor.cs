using UnityEngine;
//用於場景背景，產生隨機顏色
public class CameraRandomColor : MonoBehaviour
{
    //所提到的顏色 = ItsColor
    //目前顏色 = CurrentColor
    private Color ItsColor; 
    /// <summary>
    /// CurrentColor is the lerp target; ItsColor mirrors the color the camera currently shows.
    /// </summary>
    private Color CurrentColor;
    //ColorDistance = ItsColor - CurrentColor
    private float RED, BLUE, GREEN, ColorDistance;
    //是否改變顏色
    private bool isChangedColor = true;
    //賦予轉換時間=SpeedLow
    public float SpeedLow = 0.05f;

    // Use this for initialization
    void Start()
    {
        //設定目前的顏色CurrentColor與GameObject內的顏色 = ItsColor
        CurrentColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        // Target and background start equal, and isChangedColor starts true, so the first Update
        // picks a fresh target at once.
        ItsColor = GetComponent<Camera>().backgroundColor = CurrentColor;
    }

    // Update is called once per frame
    void Update()
    {
        //若isChangedColor == true，則當下顏色CurrentColor設定為一個新的隨機顏色中
        if (isChangedColor)
        {
            //更新到新的availableRandomColor
            CurrentColor = new Color(RED = Random.Range(0f, 1f),
                                             GREEN = Random.Range(0f, 1f),
                                             BLUE = Random.Range(0f, 1f));
            //將該函數設定為假，不循環出現
            isChangedColor = false;
        }

        //新的color = 線性插值，從當下顏色到目前隨機顏色
        GetComponent<Camera>().backgroundColor = Color.Lerp(GetComponent<Camera>().backgroundColor, CurrentColor, SpeedLow);

        //當下的顏色=ItsColor
        ItsColor = GetComponent<Camera>().backgroundColor;

        //兩色彩的距離，以RGB三維向量的距離公式算出，ColorDistance = 兩色差的距離
        ColorDistance = Vector3.Distance(new Vector3(ItsColor.r, ItsColor.g, ItsColor.b), new Vector3(RED, GREEN, BLUE));

        //當兩顏色的距離<=0.0001f時，將該函數改為true，重新選擇顏色
        if (ColorDistance <= 0.0001f)
        {
            // At SpeedLow 0.05 each frame closes 5% of the gap, so a gap of 1 needs about 180
            // frames to reach 0.0001.
            isChangedColor = true;
        }
    }
}
