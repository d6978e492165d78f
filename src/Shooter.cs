using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooter : MonoBehaviour
{
    public GameObject projectile;

    public float speedFactor;

    public float delay;

    public Vector3 rotation;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Shoots());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Shoots()
    {
        while (true)
        {
            // The wait comes first, so the first shot only fires after delay has passed.
            yield return new WaitForSeconds(delay);

            GameObject clone = Instantiate(projectile, transform.position, Quaternion.Euler(rotation));

            // Speed scales with delay as well: speedFactor 2 and delay 1.5 give 3 units per second
            // along the shooter's right.
            clone.GetComponent<Rigidbody2D>().velocity =  transform.right* speedFactor *delay;
        }
    }
}
