using UnityEngine;

/// <summary>
/// Turns player two to face the way of the last arrow pressed, only on the frame that key goes
/// down.
/// </summary>
public class player2Rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
        }

        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }
}
