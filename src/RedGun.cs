/*
 * Spawns a bullet1 copy at gun1 and pushes it along gun1's up axis with bulletSpeed force.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class RedGun : MonoBehaviour
{



    public GameObject RedBullet;

    private float rotateAngle;

    private Rigidbody2D rb;


    [SerializeField] float bulletSpeed = 5f;

    [SerializeField] Transform gun1;
    [SerializeField] Rigidbody2D bullet1;



    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        
        Fire1();

    }

    
    void Rotate()
    {

        gun1.rotation = Quaternion.Euler(0, 0, rotateAngle);
       

    }

    void Fire1()
    {
        // GetButton is true on every frame the button is held, unlike the single press check in
        // Player, so one bullet spawns per held frame and the fire rate follows the frame rate.
        if (CrossPlatformInputManager.GetButton("Fire1"))
        {
            Rigidbody2D bulletInstance = Instantiate(bullet1, gun1.position, gun1.rotation);
            bulletInstance.AddForce(gun1.up * bulletSpeed);



        }

    }



}
