using UnityEngine;

/// <summary>
/// Turns player one to face the way of the last A or D press, but only on the frame that key goes
/// down.
/// </summary>
public class player1Rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // A turn of 180 degrees about Y mirrors the model to face left.
            gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
        }

        else if (Input.GetKeyDown(KeyCode.D))
        {
            gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }
}
