/*
 * Spawns the character model chosen for player 2 and drives its Animator from the arrow keys.
 * Start instantiates one of four prefabs according to GameData.player2Choose. It makes the prefab
 * a sibling of this object and copies this object's position, rotation and scale onto it. Update
 * then sets the "jump" trigger on Up, and sets the "move" float to 2 while Right is held and back
 * to 0 when Right is released.
 */
using UnityEngine;

public class player2Creater : MonoBehaviour
{
    public GameObject girl1;
    public GameObject girl2;
    public GameObject girl3;
    public GameObject girl4;

    /// <summary>
    /// g is assigned only when player2Choose is 1 to 4, and Update relies on it being set.
    /// </summary>
    GameObject g;

    // Start is called before the first frame update
    void Start()
    {
        if (GameData.player2Choose == 1)
        {
            g = Instantiate(girl1, transform.position, Quaternion.identity);
            // Reparenting happens first, so the position, rotation and local scale copied next
            // match this object's under the shared parent.
            g.transform.parent = gameObject.transform.parent;
            g.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position;
            g.GetComponent<Transform>().rotation = gameObject.GetComponent<Transform>().rotation;
            g.GetComponent<Transform>().localScale = gameObject.GetComponent<Transform>().localScale;
        }

        if (GameData.player2Choose == 2)
        {
            g = Instantiate(girl2, transform.position, Quaternion.identity);
            g.transform.parent = gameObject.transform.parent;
            g.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position;
            g.GetComponent<Transform>().rotation = gameObject.GetComponent<Transform>().rotation;
            g.GetComponent<Transform>().localScale = gameObject.GetComponent<Transform>().localScale;
        }

        if (GameData.player2Choose == 3)
        {
            g = Instantiate(girl3, transform.position, Quaternion.identity);
            g.transform.parent = gameObject.transform.parent;
            g.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position;
            g.GetComponent<Transform>().rotation = gameObject.GetComponent<Transform>().rotation;
            g.GetComponent<Transform>().localScale = gameObject.GetComponent<Transform>().localScale;
        }

        if (GameData.player2Choose == 4)
        {
            g = Instantiate(girl4, transform.position, Quaternion.identity);
            g.transform.parent = gameObject.transform.parent;
            g.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position;
            g.GetComponent<Transform>().rotation = gameObject.GetComponent<Transform>().rotation;
            g.GetComponent<Transform>().localScale = gameObject.GetComponent<Transform>().localScale;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            g.GetComponent<Animator>().SetTrigger("jump");
        }
        // "move" is set to 2 on every frame Right is held and reset once on release; other keys
        // leave it unchanged.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            g.GetComponent<Animator>().SetFloat("move", 2);
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            g.GetComponent<Animator>().SetFloat("move", 0);
        }
    }
}
