/*
 * Each frame, when any "Platform"-layer collider lies within sphereRadius of this object, it turns
 * collision between the player collider and each platform near OverlapSphereCube on or off. The
 * choice depends on which side of that platform this object is on.
 */
using UnityEngine;

public class CubeIsTrigger : MonoBehaviour
{
    public float sphereRadius = 2;
    public Collider player;
    public Transform OverlapSphereCube;

    void Start()
    {
    }

    void Update()
    {
        Debug.Log(Physics.CheckSphere(this.transform.position, sphereRadius, 1 << LayerMask.NameToLayer("Platform")));
        if (Physics.CheckSphere(this.transform.position, sphereRadius, 1 << LayerMask.NameToLayer("Platform")))
        {

            Collider[] cubs = Physics.OverlapSphere(OverlapSphereCube.position, sphereRadius, 1 << LayerMask.NameToLayer("Platform"));
            Debug.Log(cubs.Length);
            if (cubs.Length == 0)
                return;
            for (int i = 0; i < cubs.Length; i++)
            {

                // The dot product of the platform's forward axis with the offset to this object
                // picks the side. Zero or positive (in front) keeps collision, and negative
                // (behind) ignores it. For example, forward (0,0,1) with the offset (0,0,-2) gives
                // -2, so the player passes through.
                if (Vector3.Dot(cubs[i].transform.forward, (this.transform.position - cubs[i].transform.position)) >= 0)
                {
                    Physics.IgnoreCollision(cubs[i], player, false);
                }
                else
                {
                    Physics.IgnoreCollision(cubs[i], player, true);
                }
            }
        }
    }

}
