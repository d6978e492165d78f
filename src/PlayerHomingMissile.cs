using UnityEngine;

public class PlayerHomingMissile : MonoBehaviour
{
    public GameObject collidingExplosionHomingMissile;
    public GameObject groundExplosion;

    private GameObject target;

    public float rotationSpeed;

    private Quaternion rotateToTarget;

    private Vector3 dir;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        // The target is chosen once at spawn as the first object found with the Enemy tag; Update
        // keeps chasing that same object while it lives.
        target = GameObject.FindGameObjectWithTag("Enemy"); rb = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        // Velocity points straight at the target at 10 units per second. Slerp only eases the
        // sprite's facing, so rotationSpeed never bends the path.
        // With no target left, the missile flies on at its last velocity.
        if (target)
        {
            dir = (target.transform.position - transform.position).normalized;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            rotateToTarget = Quaternion.AngleAxis(angle, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotateToTarget, Time.deltaTime * rotationSpeed);
            rb.velocity = new Vector2(dir.x * 10, dir.y * 10);
        }
        // Boss health must drop below zero, not just reach it. The first frame that finds the boss
        // still there wins.
        if (MainBossHealthBarScript.health < 0 && GameObject.FindWithTag("GroundEnemy"))
        {
            Destroy(GameObject.FindWithTag("GroundEnemy"));
            LevelControlScript.instance.youWin();


        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("Enemy"))
        {
            EnemyHealth.healthAmount -= 0.5f;
            Destroy(col.gameObject);
            Destroy(gameObject);
            Instantiate(collidingExplosionHomingMissile, transform.position, Quaternion.identity);
        }

        if (col.gameObject.tag.Equals("SinEnemy"))
        {
            Destroy(col.gameObject);
            Destroy(gameObject);


        }


        if (col.gameObject.tag.Equals("GroundEnemy"))
        {
            // Each missile hit takes 500 from boss health, ten times a PatluBasicBullet3 hit.
            MainBossHealthBarScript.health -= 500;
            Destroy(gameObject);
            Instantiate(collidingExplosionHomingMissile, transform.position, Quaternion.identity);



        }
    }
}
