using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handler that goes back to the scene named "start".
/// </summary>
public class return_button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void returnstart()
    {
        SceneManager.LoadScene("start");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
