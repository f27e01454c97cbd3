using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches between two help pages by turning one object on and the other off.
/// </summary>
public class return_uppage : MonoBehaviour
{
    public GameObject g1;
    public GameObject g2;

    /// <summary>
    /// Both fields have to be set in the inspector, or SetActive throws.
    /// </summary>
    public void downpage()
    {
        g1.SetActive(false);
        g2.SetActive(true);
    }

    public void uppage()
    {
        g1.SetActive(true);
        g2.SetActive(false);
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
