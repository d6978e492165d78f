using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    public GameObject collidingExplosion;

    private float velY;

    public float velX = 8f;

    public AudioClip MusicClip;

    public AudioSource MusicSource;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {

        MusicSource.clip = MusicClip;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // velY is never assigned, so it stays 0 and the bullet travels only along x at velX.
        rb.velocity = new Vector2(velX, velY);
        Destroy(gameObject,3f);

        if (MainBossHealthBarScript.health < 0 && GameObject.FindWithTag("GroundEnemy"))
        {
            MusicSource.Play();
            Destroy(GameObject.FindWithTag("GroundEnemy"));
            LevelControlScript.instance.youWin();
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // An Enemy hit destroys the enemy and leaves this bullet flying.
        if (col.gameObject.tag.Equals("Enemy"))
        {
            MusicSource.Play();
            Instantiate(collidingExplosion, transform.position, Quaternion.identity);
            Destroy(col.gameObject);
        }

        if(col.gameObject.tag.Equals("SinEnemy"))
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }


        if (col.gameObject.tag.Equals("GroundEnemy"))
        {
            // Each hit takes 60 from boss health. The win check in Update fires once health falls
            // below zero while the boss is there.
            MainBossHealthBarScript.health -= 60;

            Destroy(gameObject);



        }



    }

    


}
