/*
 * Destroys its own game object ten seconds after it starts.
 */
using UnityEngine;

public class DestroyBrust : MonoBehaviour
{
    private void Start()
    {
        Invoke("DestroyIt", 10f);
    }

    private void DestroyIt() { 
        Destroy(gameObject);
    }
}
