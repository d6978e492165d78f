using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBarScript : MonoBehaviour
{
    private Image healthBar;

   public static float health;

    private float maxHealth = 300f;
    // Start is called before the first frame update
    void Start()
    {
        healthBar = GetComponent<Image>();
        health = maxHealth;

    }

    // Update is called once per frame
    void Update()
    {
        // fillAmount is a fraction from 0 to 1. For example, 150 of 300 health fills the bar
        // halfway.
        healthBar.fillAmount = health / maxHealth;
    }

}
