/*
 * On the frame Space is pressed, it sets the "hand" trigger on every Animator on this object and
 * its children.
 */
using UnityEngine;

public class Player1_hand_logic : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Animator[] animators = GetComponentsInChildren<Animator>();

            foreach (Animator animator in animators)
            {
                animator.SetTrigger("hand");
            }
        }
    }
}
