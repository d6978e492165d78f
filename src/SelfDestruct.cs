using UnityEngine;

public class SelfDestruct : MonoBehaviour
{

    public float destryTime;

    // Start is called before the first frame update
    void Start()
    {
        // Removes the object destryTime seconds after it spawns. A value of 0 removes it at the
        // end of the frame.
        Destroy(gameObject, destryTime);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
