/*
 * Moves at a fixed velocity set every frame and destroys enemies it hits, taking 0.1 from the
 * shared enemy health on Enemy hits.
 */
using UnityEngine;

public class RedBullet : MonoBehaviour
{
    private float velY;

    public float velX = 8f;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // velY is never assigned, so it stays 0 and the bullet travels along world x at velX
        // whatever its rotation.
        rb.velocity = new Vector2(velX, velY);
        Destroy(gameObject,3f);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("Enemy"))
        {
            EnemyHealth.healthAmount -= 0.1f;
            Destroy(col.gameObject);
            Destroy(gameObject);
        }

        if (col.gameObject.tag.Equals("SinEnemy"))
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
}
