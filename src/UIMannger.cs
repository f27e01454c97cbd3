/*
 * Ends the match when either player's GameData fat value reaches 0. It shows the end panels and
 * the other player's win object once. Start resets both values to 3 and sets timeScale back to 1,
 * and the buttons either reload this scene or load Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;


public class UIMannger : MonoBehaviour
{
    public GameObject winnertext;
    public GameObject die_thing;

    public GameObject return_thing;
    public GameObject player1win;
    public GameObject player2win;

    /// <summary>
    /// Set after the first result, so later frames cannot show a second winner.
    /// </summary>
    bool winflag;

    public void again()
    {
        winnertext.GetComponent<Text>().text = "";
        die_thing.SetActive(false);
        // Reloading the scene runs Start again, which resets both fat values to 3.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void returnstart()
    {
        SceneManager.LoadScene("Start");
    }
    // Start is called before the first frame update
    void Start()
    {
        winflag = false;
        Time.timeScale = 1;
        GameData.player1FatValue = 3;
        GameData.player2FatValue = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameData.player1FatValue == 0 && !winflag)
        {
            die_thing.SetActive(true);
            return_thing.SetActive(true);//显示返回主界面和重新开始按钮
            winnertext.GetComponent<Text>().text = "";
            player2win.SetActive(true);
            winflag = true;
        }
        // If both values reach 0 in the same frame, the first check has already set winflag, so
        // player 2 is the one declared the winner.
        if (GameData.player2FatValue == 0 && !winflag)
        {
            die_thing.SetActive(true);
            return_thing.SetActive(true);
            winnertext.GetComponent<Text>().text = "";
            player1win.SetActive(true);
            winflag = true;
        }
    }
}
