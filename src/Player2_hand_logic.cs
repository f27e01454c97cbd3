/*
 * On the frame Return is pressed, it sets the "hand" trigger on every Animator in this object and
 * its children.
 */
using UnityEngine;

public class Player2_hand_logic : MonoBehaviour
{
    private void Update()
    {

        if (Input.GetKeyDown(KeyCode.Return))
        {
            Animator[] animators = GetComponentsInChildren<Animator>();

            foreach (Animator animator in animators)
            {
                animator.SetTrigger("hand");
            }
        }
    }
}
