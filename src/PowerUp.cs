/*
 * On a Player-tagged trigger contact, it activates the assigned gun object and destroys this
 * pickup.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{

    public GameObject enableRedGun;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            enableRedGun.SetActive(true);
            Destroy(gameObject);
        }

    }
}
