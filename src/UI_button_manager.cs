/*
 * Runs a two-step character pick from four buttons. flag goes from 1 to 2 on the first click and
 * from 2 to 3 on the second, and each choose method stores its number in player1Choose or
 * player2Choose. Every click disables that button's Button component, activates the matching
 * object and turns on one of its child SpriteRenderers. The second pick schedules a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_button_manager : MonoBehaviour
{
    public GameObject gameobject1;
    public GameObject gameobject2;
    public GameObject gameobject3;
    public GameObject gameobject4;


    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject b4;
    /// <summary>
    /// 1 while player 1 is choosing, 2 once player 2 is choosing, 3 once both have chosen.
    /// </summary>
    int flag=1;


    public void choose_girl1()
    {
        if (flag==1) {
            // Once its Button component is disabled, the button stops responding to clicks, so the
            // second player must pick a different button.
            b1.GetComponent<Button>().enabled = false;
            gameobject1.SetActive(true);
            // GetComponentsInChildren returns the object's own renderers followed by its
            // children's, so the object must have at least three SpriteRenderers. Player 1's pick
            // turns on index 2 and player 2's pick turns on index 1.
            gameobject1.GetComponentsInChildren<SpriteRenderer>()[2].enabled = true;
            GameData.player1Choose = 1;
            flag = 2;
        }
        else if (flag == 2)
        {
            flag = 3;
            b1.GetComponent<Button>().enabled = false;
            gameobject1.SetActive(true);
            gameobject1.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
            GameData.player2Choose = 1;
            // After flag becomes 3, any later click matches neither branch, so the scene load is
            // scheduled only once.
            Invoke("loadlazy",1.5f);
        }
        
    }

    public void choose_girl2()
    {
        if (flag == 1)
        {
            b2.GetComponent<Button>().enabled = false;
            gameobject2.SetActive(true);
            gameobject2.GetComponentsInChildren<SpriteRenderer>()[2].enabled = true;
            GameData.player1Choose = 2;
            flag = 2;
        }
        else if (flag == 2)
        {
            flag = 3;
            b2.GetComponent<Button>().enabled = false;
            gameobject2.SetActive(true);
            gameobject2.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
            GameData.player2Choose = 2;
            Invoke("loadlazy", 1.5f);
        }

    }

    public void choose_girl3()
    {
        if (flag == 1)
        {
            b3.GetComponent<Button>().enabled = false;
            gameobject3.SetActive(true);
            gameobject3.GetComponentsInChildren<SpriteRenderer>()[2].enabled = true;
            GameData.player1Choose = 3;
            flag = 2;
        }
        else if (flag == 2)
        {
            flag = 3;
            b3.GetComponent<Button>().enabled = false;
            gameobject3.SetActive(true);
            gameobject3.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
            GameData.player2Choose = 3;
            Invoke("loadlazy", 1.5f);
        }

    }

    public void choose_girl4()
    {
        if (flag == 1)
        {
            b4.GetComponent<Button>().enabled = false;
            gameobject4.SetActive(true);
            gameobject4.GetComponentsInChildren<SpriteRenderer>()[2].enabled = true;
            GameData.player1Choose = 4;
            flag = 2;
        }
        else if (flag == 2)
        {
            flag = 3;
            b4.GetComponent<Button>().enabled = false;
            gameobject4.SetActive(true);
            gameobject4.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
            GameData.player2Choose = 4;
            // This path waits 0.5 seconds before loading the map scene, while the other three wait
            // 1.5 seconds.
            Invoke("loadlazy", 0.5f);
        }

    }

    /// <summary>
    /// Invoke calls this method by its name as a string, so renaming the method would stop the
    /// delayed load.
    /// </summary>
    void loadlazy()
    {
        SceneManager.LoadScene("ChooseMap");
    }


    // Update is called once per frame
    void Update()
    {
 
    }
}
