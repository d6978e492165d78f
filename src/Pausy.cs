using UnityEngine;
using UnityEngine.SceneManagement;

public class Pausy : MonoBehaviour
{

    public GameObject disablePausemenu;
    // Start is called before the first frame update
    void Start()
    {
        // Time freezes as soon as this object starts and stays frozen until nopausy runs.
        Time.timeScale = 0f;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void nopausy()
    {
        Time.timeScale = 1f;
        disablePausemenu.SetActive(false);


    }
}
