using UnityEngine;

public class CollidBrust : MonoBehaviour
{
    public GameObject PrimaryBrustObject;
    private GameObject CurrentBrustObject;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        CurrentBrustObject = PrimaryBrustObject;
        if (collision.gameObject.name == "Ball")
        {
            Color TempColor = GetComponent<SpriteRenderer>().color;
            TempColor.a = 0.75f;
            for (int i = CurrentBrustObject.transform.childCount, j = 0; j < i; j++)
            {
                CurrentBrustObject.transform.GetChild(j).GetComponent<SpriteRenderer>().color = TempColor;
            }
            Instantiate(CurrentBrustObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    
}
