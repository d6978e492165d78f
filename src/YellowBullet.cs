using UnityEngine;

/// <summary>
/// Moves at a fixed velocity and expires three seconds after spawning; bosses lose 10 health per
/// hit.
/// </summary>
public class YellowBullet : MonoBehaviour
{
    public AudioClip MusicClip;
    public AudioSource MusicSource;
    public GameObject collidingExplosion;

    Rigidbody2D rb;

    public float velX = 8;
    public float velY = 0.5f;
    // Start is called before the first frame update


 void Start()
    {
        MusicSource.clip = MusicClip;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       

        rb.velocity = new Vector2(velX, velY);
        // Re-issuing Destroy each frame restarts nothing already scheduled; the first call decides
        // the three-second lifetime.
        Destroy(gameObject, 3);


        // Strictly below zero, so health exactly 0 does not yet win; the first frame that finds the
        // boss still there wins.
        if (MainBossHealthBarScript.health < 0 && GameObject.FindWithTag("GroundEnemy"))
        {
            MusicSource.Play();
            Destroy(GameObject.FindWithTag("GroundEnemy"));
            LevelControlScript.instance.youWin();
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("Enemy"))
        {
                // The bullet survives hitting an ordinary enemy and can keep going.
                MusicSource.Play();
            Instantiate(collidingExplosion, gameObject.transform.position, Quaternion.identity);  
              Destroy(col.gameObject);
            
        }
        if (col.gameObject.tag.Equals("SinEnemy"))
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }

        if (col.gameObject.tag.Equals("GroundEnemy"))
        {
            MainBossHealthBarScript.health -= 10;
            Destroy(gameObject);
        }

    }


}
