/*
 * Launches a ball toward the world origin, takes one hp from a Player-tagged collider it touches,
 * and destroys it once it has become both visible and invisible.
 */
using UnityEngine;

public class DangerousBall : MonoBehaviour
{
    private float TimeOfSpawn;

    Vector2 targetVelocity;

    bool isVis;
    bool isInvis;

    // Start is called before the first frame update
    void Start()
    {
        TimeOfSpawn = Time.time;

        // Force scales with distance: a ball at (2, 0) is pushed by (-30, 0).
        transform.GetComponent<Rigidbody2D>().AddForce(transform.position * -15.0f);
    }

    private void OnBecameVisible()
    {
        isVis = true;
    }

    private void OnBecameInvisible()
    {
        isInvis = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<DodgeMode>().hp -= 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Neither flag is ever reset, so a ball that never becomes visible stays in the scene.
        if (isVis && isInvis)
        {
            Destroy(gameObject);
        }

        
    }
}
