/*
 * Moves the object along its negative right axis at moveSpeed while swinging it along its up axis
 * on a sine wave, and damages the player on contact.
 */
using UnityEngine;

public class SinusoidalMove : MonoBehaviour
{

    Vector3 pos, localScale;

    [SerializeField]
    float
        moveSpeed = 5f,
        frequency = 20f,
        magnitude = 0.5f;
    public GameObject playerAndEnemyCollidingExplosion;




    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;

    }

    // Update is called once per frame
    void Update()
    {
        MoveLeft();


    }

    void MoveLeft()
    {
        // pos holds the straight-line base position, and the wave is added only to the drawn
        // position, so offsets never build up. With frequency 20 and magnitude 0.5, the object
        // swings 0.5 units each way about 3.2 times a second.
        pos -= transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            // Takes 10 from the player's 300 maximum health.
            PlayerHealthBarScript.health -= 10;
            Instantiate(playerAndEnemyCollidingExplosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
