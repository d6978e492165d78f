/*
 * Drives the player ship. Each frame it reads the cross-platform joystick, moves the ship and
 * keeps it in bounds, aims the gun and missile slot in one of eight directions, and fires bullets
 * or a limited supply of missiles. Coin and missile counts are shared statics, and Start resets
 * them to 0 and 3. Collisions collect coins and missile pickups, or remove the player on hitting
 * enemies. Update runs Fire and Missile around Rotate, so the aim set this frame only applies to
 * the next frame's shots.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    private Rigidbody2D rb;

    private float dirX;
    private float dirY;

    private float rotateAngle;
    bool movingRight = true;

    [SerializeField] float moveSpeed = 2f;
    [SerializeField] float bulletSpeed = 5f;

    [SerializeField] Transform gun;
    [SerializeField] Transform MissileSlot;
    [SerializeField] Rigidbody2D bullet;
    [SerializeField] Rigidbody2D missile;


    public static int MissileCount;
    public Text MissileRemainingText;

    public static int coin;

    public Text coinText;



    // Start is called before the first frame update
    void Start()
    {
        rotateAngle = 0f;
        coin = 0;
        MissileCount = 3;
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        Fire();
        Rotate();
        Missile();
        SetCoinText();
        SetMissileCountText();

    }
    void Move()
    {
        // Axis values are rounded to -1, 0 or 1, so movement is digital. For example, an axis of
        // 0.6 becomes 1 and 0.4 becomes 0, and diagonals move at full speed on both axes.
        dirX = Mathf.RoundToInt(CrossPlatformInputManager.GetAxis("Horizontal"));
        dirY = Mathf.RoundToInt(CrossPlatformInputManager.GetAxis("Vertical"));

        transform.position = new Vector2(dirX * moveSpeed * Time.deltaTime + transform.position.x, dirY * moveSpeed * Time.deltaTime + transform.position.y);
        // Keeps the ship inside x from -7 to 7 and y from -4 to 4.
        if (transform.position.x <= -7f)
        {
            transform.position = new Vector2(-7f, transform.position.y);

        }
        else if (transform.position.x >= 7f)
        {
            transform.position = new Vector2(7f, transform.position.y);
        }
        if (transform.position.y <= -4f)
        {
            transform.position = new Vector2(transform.position.x, -4f);
        }
        else if (transform.position.y >= 4f)
        {
            transform.position = new Vector2(transform.position.x, 4f);
        }

    }

    void Fire()
    {
        // GetButtonDown is true only on the press frame, so holding the button fires one bullet.
        if (CrossPlatformInputManager.GetButtonDown("Fire1"))
        {
            Rigidbody2D bulletInstance = Instantiate(bullet, gun.position, gun.rotation);
            bulletInstance.AddForce(gun.up * bulletSpeed);



        }

    }

    void Missile()
    {
        // A missile needs a positive count. Each launch uses one, and ExtraMissile pickups add
        // two.
        if (CrossPlatformInputManager.GetButtonDown("Missile1") && MissileCount > 0)
        {
            MissileCount -= 1;
            Rigidbody2D missileInstance = Instantiate(missile, MissileSlot.position, MissileSlot.rotation);
            missileInstance.AddForce(MissileSlot.up * bulletSpeed);



        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("Coin"))
        {
            coin += 1;
            SetCoinText();
        }


        // Touching an Enemy costs 50 health and destroys both objects, so the player is removed
        // whatever health remains.
        if (col.gameObject.tag.Equals("Enemy"))
        {
            PlayerHealthBarScript.health -= 50;
            Destroy(col.gameObject);
            Destroy(gameObject);

        }


        if (col.gameObject.tag.Equals("GroundEnemy"))
        {

            Destroy(col.gameObject);
            Destroy(gameObject);

        }

        if(col.gameObject.tag.Equals("ExtraMissile"))
        {
            MissileCount += 2;
            Destroy(col.gameObject);

        }







    }

    void SetCoinText()
    {
        coinText.text = "Coin:" + coin.ToString();
    }
    void SetMissileCountText()
    {
        MissileRemainingText.text = "Missile: " + MissileCount.ToString();
    }


    void Rotate()
    {
        // With no input (0,0), no case matches and the previous angle stays, so the aim holds the
        // last direction. Angles step by -45 clockwise from up; for example, right (1,0) gives -90
        // and down-left gives -225.
        if (dirX == 0 && dirY == 1)
        {
            rotateAngle = 0f;

        }
        if (dirX == 1 && dirY == 1)
        {
            rotateAngle = -45f;

        }
        if (dirX == 1 && dirY == 0)
        {
            rotateAngle = -90f;

        }
        if (dirX == 1 && dirY == -1)
        {
            rotateAngle = -135f;

        }
        if (dirX == 0 && dirY == -1)
        {
            rotateAngle = -180f;

        }
        if (dirX == -1 && dirY == -1)
        {
            rotateAngle = -225f;

        }
        if (dirX == -1 && dirY == 0)
        {
            rotateAngle = -270f;

        }
        if (dirX == -1 && dirY == 1)
        {
            rotateAngle = -315f;

        }


        gun.rotation = Quaternion.Euler(0, 0, rotateAngle);
        MissileSlot.rotation = Quaternion.Euler(0, 0, rotateAngle);
        
        

    }


}
