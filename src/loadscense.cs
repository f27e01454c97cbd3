using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloads the current scene on Space or Return, but only after a 1.5 second delay.
/// </summary>
public class loadscense : MonoBehaviour
{
    int flag=1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Schedules a fresh Invoke every frame; the first one to fire clears flag and reloading
        // becomes possible.
        Invoke("lazyload",1.5f);
        if(flag == 0)
        {
            if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)){
                // Reloads by build index, so it restarts whatever scene is active now.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }

    void lazyload()
    {
        flag = 0;
    }
}
