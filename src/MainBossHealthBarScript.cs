using UnityEngine;
using UnityEngine.UI;

public class MainBossHealthBarScript : MonoBehaviour
{
    private Image healthBar;

    public static float health;

    private float maxHealth = 1000f;
    // Start is called before the first frame update
    void Start()
    {
        healthBar = GetComponent<Image>();
        health = maxHealth;

    }

    // Update is called once per frame
    void Update()
    {
        healthBar.fillAmount = health / maxHealth;
    }

}
