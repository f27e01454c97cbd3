/*
 * Drives a Rigidbody hero on physics ticks: the horizontal axis sets x velocity, and Space sets an
 * upward velocity of JumpHeight.
 */
using UnityEngine;

public class HeroColtrol : MonoBehaviour
{
    Rigidbody HeroRd;
    public float MoveSpeed;//移动
    public float JumpHeight;//跳跃
    private void Awake()
    {
        HeroRd = transform.GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        float x = Input.GetAxis("Horizontal");//移动
        if (!x.Equals(0))
        {
            HeroRd.velocity = new Vector2(x * MoveSpeed, HeroRd.velocity.y);
        }
        if (Input.GetKeyDown(KeyCode.Space))//跳跃
        {
            // A jump is allowed only while vertical velocity is exactly zero, so any rise or fall
            // blocks it.
            if (HeroRd.velocity.y.Equals(0))
            {
                HeroRd.velocity = new Vector2(HeroRd.velocity.x, JumpHeight);
            }
        }
    }
}
