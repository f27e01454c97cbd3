/*
 * W or Up moves the object up, and A/Left or D/Right move it sideways, all in local space. Steps
 * are scaled by Time.deltaTime, so speed is in units per second and opposite keys cancel out.
 */
using UnityEngine;

public class Playermove : MonoBehaviour
{
    public float speed=5;

    // Update is called once per frame
    void Update()
    {   
        if (Input.GetKey(KeyCode.W)| Input.GetKey(KeyCode.UpArrow)){

            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A) | Input.GetKey(KeyCode.LeftArrow)){
            transform.Translate(Vector3.right * -speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D) | Input.GetKey(KeyCode.RightArrow)){
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
    }
}
