/*
 * While the cross-platform Fire1 button is held, Update calls Fire1, which clones the bullet1 body
 * at gun1's position and rotation and pushes it along gun1's up direction.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class YellowGun : MonoBehaviour
{
    public GameObject yellowBullet;
   
    private float rotateAngle;
    
    Rigidbody2D rb;

    [SerializeField]
    private Transform gun1;

    [SerializeField]
    private Rigidbody2D bullet1;

    [SerializeField]
    private float bulletSpeed = 5f;
   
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
        // GetButton is true on every held frame, so holding the button spawns one bullet per
        // frame.
        if (CrossPlatformInputManager.GetButton("Fire1"))
        {
            Rigidbody2D bulletInstance = Instantiate(bullet1, gun1.position, gun1.rotation);
            // Uses the default force mode, so the bullet's mass affects the speed it reaches.
            bulletInstance.AddForce(gun1.up * bulletSpeed);

        }
    }
}
