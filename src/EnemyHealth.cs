using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    private Image healthBar;

    /// <summary>
    /// Static and shared by every enemy kill. Start fills it to 1.
    /// </summary>
    public static float healthAmount;

    // Start is called before the first frame update
    void Start()
    {
        healthBar = GetComponent<Image>();
        healthAmount = 1f;

    }

    // Update is called once per frame
    void Update()
    {
        healthBar.fillAmount = healthAmount;
    }

}
