/*
 * D and A move the object sideways by a fixed step each frame, not scaled by time. W jumps with a
 * single upward force, and only one jump is allowed until a collision with a "floor"-tagged
 * object.
 */
using UnityEngine;

public class Player1contrller : MonoBehaviour
{
    private float m_JumpSpeed = 400;
    private float move_speed = 2;

    /// <summary>
    /// Jump clears this flag, and only OnCollisionEnter with a "floor"-tagged object sets it again.
    /// Landing on anything else keeps further jumps blocked.
    /// </summary>
    private bool grounded = true;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.D))
        {
            transform.position += new Vector3(move_speed * 0.1f, 0, 0);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += new Vector3(-move_speed * 0.1f, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            Jump();
        }
    }

    void Jump()
    {
        print(grounded);
        if (grounded)
        {
            this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, m_JumpSpeed, 0));
            grounded = false;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        print(grounded);
        if(other.gameObject.tag == "floor")
        {
            grounded = true;
        }
    }

}
