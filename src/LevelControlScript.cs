using UnityEngine;

public class LevelControlScript : MonoBehaviour
{
    public static LevelControlScript instance;

    public GameObject youWinScreen;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

    }

    public void youWin()
    {
        youWinScreen.SetActive(true);


    }
}
