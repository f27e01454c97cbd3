/*
 * Each frame, it makes nearby "Platform" colliders solid to the player only while the bottom of
 * this object's CharacterController capsule is above them, so the player can rise through them
 * from below.
 */
using UnityEngine;

public class PlatformJudge : MonoBehaviour
{
    public GameObject player;
    private CharacterController controller;
    public float SearchRadius;
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }
    void Update()
    {
        SearchNearCubes();
    }
    public void SearchNearCubes()
    {
        if (Physics.CheckSphere(this.transform.position, SearchRadius, 1 << LayerMask.NameToLayer("Platform")))
        {
            Collider[] cubs = Physics.OverlapSphere(player.transform.position, SearchRadius, 1 << LayerMask.NameToLayer("Platform"));
            for (int i = 0; i < cubs.Length; i++)
            {

                // The bottom height is position.y + center.y - height/2. For example, y 2, center
                // 1 and height 2 give 2. Against a platform at y 1.5 the gap is 0.5 > 0.1, so
                // collision stays on. A gap of 0.1 or less, or a negative one, ignores collision.
                if (this.transform.position.y + controller.center.y - controller.height / 2f - cubs[i].transform.position.y > 0.1f)
                {
                    Physics.IgnoreCollision(player.GetComponent<Collider>(), cubs[i], false);
                }
                else
                {
                    Physics.IgnoreCollision(player.GetComponent<Collider>(), cubs[i], true);
                }
            }
        }
    }
}
