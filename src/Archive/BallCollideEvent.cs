/*
 * Reacts to each 2D collision of the ball. It spawns a particle object, kicks the camera's
 * Rigidbody2D by the ball's velocity, and plays a hit sound whose volume scales with speed. It
 * reads and writes counters on the GameManager component found in Start, so Start must run before
 * any collision. BallMovement sets isShooted when the ball is released, and only after that do
 * collisions use up RemainNumber. A released ball hitting something with none left triggers
 * Restart, a quieter sound and a count toward raising PrimaryNumber.
 */
using UnityEngine;

public class BallCollideEvent : MonoBehaviour
{
    public GameObject ReloadObject;
    private GameObject CurrentObject;
    public bool isShooted;
    private float CurrentVolecityDistance;
    private Vector2 CurentVelocity;
    public GameObject CollidedAudioPrefabs;
    public GameObject SplinteringLowAudioPrefabs;
    public GameObject CollideParticalParent;
    private GameObject GameManager;
    private float AudioVolumeRate = 1f;
    public float TrimData = 1f;
    private Rigidbody2D CameraRigidbody;
    private GameObject CurrentCollideAudioClip;
    // Start is called before the first frame update
    void Start()
    {
        GameManager = GameObject.Find("GameManager");
        CameraRigidbody = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>();
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        Instantiate(CollideParticalParent, transform.position, transform.rotation);
        CurentVelocity = GetComponent<Rigidbody2D>().velocity;
        // The distance from zero is the ball's speed. At or above TrimData the volume is full;
        // below it the volume is linear, e.g. TrimData 4 and speed 1 give 0.25.
        CurrentVolecityDistance = Vector2.Distance(CurentVelocity, Vector2.zero);
        // Adds the impact velocity to the camera body, so harder hits shake the camera more.
        CameraRigidbody.velocity = CameraRigidbody.velocity + CurentVelocity;
        if (CurrentVolecityDistance >= TrimData)
        {
            AudioVolumeRate = 1f;
        }
        else {
            AudioVolumeRate = CurrentVolecityDistance / TrimData;
        }

        // While shots remain, every collision plays the normal hit sound at the computed volume,
        // whether or not the ball has been released.
        if (GameManager.GetComponent<GameManager>().RemainNumber > 0)
        {
            CurrentCollideAudioClip = Instantiate(CollidedAudioPrefabs, new Vector3(0, 0, -10), Quaternion.Euler(new Vector3(0, 0, -10)));
            CurrentCollideAudioClip.GetComponent<AudioSource>().volume = AudioVolumeRate;
            CurrentCollideAudioClip.GetComponent<AudioSource>().Play();
        }
        else if (isShooted) {
            GameManager.GetComponent<GameManager>().Restart();
            CurrentCollideAudioClip = Instantiate(SplinteringLowAudioPrefabs, new Vector3(0, 0, -10), Quaternion.Euler(new Vector3(0, 0, -10)));
            CurrentCollideAudioClip.GetComponent<AudioSource>().volume = 0.5f;
            CurrentCollideAudioClip.GetComponent<AudioSource>().Play();
            GameManager.GetComponent<GameManager>().ReduceDifficultyNumber += 1;
            
            // PrimaryNumber rises on every fifth such restart, e.g. counts 5 and 10 raise it while
            // 3 and 7 do not.
            if (isShooted && (GameManager.GetComponent<GameManager>().ReduceDifficultyNumber % 5) == 0
                && GameManager.GetComponent<GameManager>().ReduceDifficultyNumber != 0)
            {
                GameManager.GetComponent<GameManager>().PrimaryNumber += 1;
            }
        }

        // This runs after the branches above, so the hit that spends the last shot still plays the
        // normal sound.
        if (isShooted)
        {
            GameManager.GetComponent<GameManager>().RemainNumber -= 1;
        }
        
    }
}
