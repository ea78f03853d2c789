/*
 * When an object named Ball hits this one, tints the burst object's children with this sprite's
 * colour at 75% alpha, spawns the burst here and destroys itself.
 */
using UnityEngine;

public class CollidBrust : MonoBehaviour
{
    public GameObject PrimaryBrustObject;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Ball")
        {
            Color TempColor = GetComponent<SpriteRenderer>().color;
            TempColor.a = 0.75f;
            for (int i = PrimaryBrustObject.transform.childCount, j = 0; j < i; j++)
            {
                // Tints the referenced object's children before cloning, so the spawned copy
                // carries the tint.
                PrimaryBrustObject.transform.GetChild(j).GetComponent<SpriteRenderer>().color = TempColor;
            }
            Instantiate(PrimaryBrustObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    
}
