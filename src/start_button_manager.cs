using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handlers for the main menu: start, help and quit.
/// </summary>
public class start_button_manager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void startgame()
    {
        SceneManager.LoadScene("ChoosePlayer");
    }

    public void help()
    {
        SceneManager.LoadScene("help");
    }

    public void exitgame()
    {
        // Has no effect in the editor; it only closes a built player.
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
