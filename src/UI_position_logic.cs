/*
 * Moves player 1's selection cursor sideways in 180-unit steps with D and A.
 * GameData.player1Choose goes up or down by one with each step. Return or Space fires the Confirm
 * animation trigger, marks that slot as taken and sets flag to 2. After that, choose2 places the
 * g2 marker on a free slot.
 */
using UnityEngine;

public class UI_position_logic : MonoBehaviour
{
    public GameObject g2;
    /// <summary>
    /// This array is indexed by GameData.player1Choose. It has size 5, so indices 1 to 4 are the
    /// slots.
    /// </summary>
    bool[] IsChoosed = new bool[5];
    int[] pos_num = {0, -180, 0 , 180, 360};
    int pos = 0;
    int flag = 1;


    void Start()
    {
        
    }
    void choose2()
    {
        if (flag == 2)
        {
            if (pos == 0)
            {
                // pos is checked only once, before the loop, so the loop keeps overwriting pos and
                // it ends as the highest slot that is not taken. For example, if slot 4 is taken,
                // pos becomes 3. g2 moves 180 units right only when slot 1 is free.
                for (int i = 1; i <= 4; ++i)
                {
                    if (IsChoosed[i] == false)
                    {
                        pos = i;
                        g2.SetActive(true);
                        if (i == 1)
                        {
                            g2.GetComponent<RectTransform>().anchoredPosition += new Vector2(180f, 0);
                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        choose2();
        // The x bounds (below 370 for D, above 10 for A) stop the cursor from stepping past the
        // end slots. For example, at x 360 a D press is ignored.
        if (Input.GetKeyDown(KeyCode.D) && gameObject.GetComponent<RectTransform>().anchoredPosition.x<370&&flag==1)
        {

            print(gameObject.GetComponent<RectTransform>().anchoredPosition);
            gameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(180f, 0);
            GameData.player1Choose++;
        }

       

        if (Input.GetKeyDown(KeyCode.A) && gameObject.GetComponent<RectTransform>().anchoredPosition.x > 10 && flag == 1)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(-180f, 0);
            GameData.player1Choose--;
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            print("Confirm");
            flag = 2;
            gameObject.GetComponentInChildren<Animator>().SetTrigger("Confirm");
            // This line needs player1Choose to stay between 0 and 4, or the array index is out of
            // range.
            IsChoosed[GameData.player1Choose] = true;
        }
    }
}
