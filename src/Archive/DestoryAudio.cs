/*
 * Destroys its own game object DestroyTime seconds after Start, 2.5 by default.
 */
using UnityEngine;

public class DestoryAudio : MonoBehaviour
{
    public float DestroyTime = 2.5f;
    private void Start()
    {
        Invoke("DestoryItsPrefabs", DestroyTime);
    }
    private void DestoryItsPrefabs() {
        Destroy(gameObject);
    }
}
