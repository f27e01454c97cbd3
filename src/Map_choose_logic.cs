using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Button handlers for the map screen; each one loads a scene by name, and that name must be in the
/// build settings.
/// </summary>
public class Map_choose_logic : MonoBehaviour
{
    public void loadscense1()
    {
        SceneManager.LoadScene("Game");
    }

    public void loadscense2()
    {
        SceneManager.LoadScene("Game2");
    }

    public void loadscense3()
    {
        SceneManager.LoadScene("Game3");
    }

        
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
