using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Pause()
    {
        // Setting scaled time to 0 halts everything moved by Time.deltaTime until something sets
        // it back.
        Time.timeScale = 0f;
        pauseMenu.SetActive(true);


    }
}
