/*
 * Gives each child a random opaque colour in Start, then runs a coroutine about every 16 ms that
 * cross-fades cubes in IllustrationCube. The current cube eases toward a random opaque colour
 * while a cube further along eases toward a transparent one. When the fading cube's alpha reaches
 * 0.01, both are snapped, the faded one is deactivated, and after a one-second pause both indices
 * advance. The new current cube is then activated, made transparent and lifted 16 sorting orders
 * so it fades in above the others.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowCube : MonoBehaviour
{
    public GameObject[] IllustrationCube;
    private int IllustrationCubeCurrentNumber;
    /// <summary>
    /// Starts three ahead of the current index, and both advance together, so the fading cube stays
    /// three entries ahead modulo 15.
    /// </summary>
    private int IllustrationCubeNextNumber = 3;
    private Color HiddenedColor, DominantColor;
    private bool isReached = true;
    void Start()
    {
        for (int i = transform.childCount, j = 0;j < i; j++) {
            transform.GetChild(j).GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
        }
        StartCoroutine(FakeUpdate());
    }

    private IEnumerator FakeUpdate() { 
        while (true) {
            
            
            // New colours are drawn only once per cross-fade, when the previous fade has finished.
            if (isReached)
            {
                DominantColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
                HiddenedColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 0f);
                isReached = false;
            }
            IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().color = Color.Lerp(IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().color, DominantColor, 0.1f);
            IllustrationCube[IllustrationCubeNextNumber].GetComponent<SpriteRenderer>().color = Color.Lerp(IllustrationCube[IllustrationCubeNextNumber].GetComponent<SpriteRenderer>().color, HiddenedColor, 0.1f);
            if (IllustrationCube[IllustrationCubeNextNumber].GetComponent<SpriteRenderer>().color.a <= 0.01f)
            {
                isReached = true;
                IllustrationCube[IllustrationCubeNextNumber].GetComponent<SpriteRenderer>().color = HiddenedColor;
                IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().color = DominantColor;
                IllustrationCube[IllustrationCubeNextNumber].SetActive(false);
                // The coroutine pauses here, so the snapped colours hold for a second before the
                // indices move.
                yield return new WaitForSeconds(1);
                IllustrationCubeCurrentNumber++;
                IllustrationCubeNextNumber++;
                // Wrapping after index 14 means IllustrationCube needs at least 15 objects.
                if (IllustrationCubeCurrentNumber > 14) {
                    IllustrationCubeCurrentNumber = 0;
                }
                if (IllustrationCubeNextNumber > 14) {
                    IllustrationCubeNextNumber = 0;
                }
                IllustrationCube[IllustrationCubeCurrentNumber].SetActive(true);
                // Adding 16 puts this cube above the rest. When it reaches 32, every cube drops
                // 16, e.g. this one ends at 16, which keeps the orders bounded.
                IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().sortingOrder 
                    = IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().sortingOrder + 16;
                if (IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().sortingOrder == 32) {
                    foreach (GameObject CubeGameObject in IllustrationCube) {
                        CubeGameObject.GetComponent<SpriteRenderer>().sortingOrder = CubeGameObject.GetComponent<SpriteRenderer>().sortingOrder - 16;
                    }
                }
                Color SecondTempColor = IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().color;
                // Alpha 0 with the RGB kept lets this cube fade in as the next current cube.
                SecondTempColor.a = 0;
                IllustrationCube[IllustrationCubeCurrentNumber].GetComponent<SpriteRenderer>().color = SecondTempColor;
            }
            // Yields about 60 steps per second, separate from Update.
            yield return new WaitForSeconds(0.016f);
        }
        
    }
}
