/*
 * Flies a projectile along a ballistic arc computed by hand. When it hits a player, it changes
 * that player's GameData fat value according to the bullet type, shows the kick effect and removes
 * the bullet. Launch velocity comes from the static Angle and from Power, both set by the thrower
 * before Start runs. FixedUpdate adds a growing gravity velocity until throw_flag is cleared. A
 * hit counts only after the bullet has first left a player's trigger, because canDo starts false
 * and only OnTriggerExit sets it.
 */
using UnityEngine;

public enum Charactor
{
    Left,Right
}
public enum BulletType
{
    ThrowThing,TraceBullet,BigBullet,HPBullet,FatBullet
}
public class Throw_logic : MonoBehaviour
{
    public Charactor host;
    public BulletType type;
    public float Power = 10;
    public float Gravity = -10;
    public float fatfac = 0.05f;
    /// <summary>
    /// This field is static, so all bullets share one value. Each bullet reads it once, in its own
    /// Start.
    /// </summary>
    public static float Angle = 180;
    public int throw_flag = 1;
    public GameObject Effect_kick;

    private bool canDo;
    private Vector3 MoveSpeed;
    private Vector3 GritySpeed=Vector3.zero;
    private float dTime;
    private Vector3 currentAngle;

    void Start()
    {
        // Rotates the +x axis by Angle about z and scales it by Power. For example, Angle 135 and
        // Power 20 give about (-14.1, 14.1, 0).
        MoveSpeed = Quaternion.Euler(new Vector3(0, 0, Angle)) * Vector3.right * Power;
        currentAngle = Vector3.zero;
    }

    void FixedUpdate()
    {
        if (throw_flag == 1)
        {
            // dTime holds the total flight time, so the vertical gravity velocity is Gravity*t.
            // For example, after 0.5 s with Gravity -10 it is -5.
            GritySpeed.y = Gravity * (dTime += Time.fixedDeltaTime);
            transform.position += (MoveSpeed+GritySpeed) * Time.fixedDeltaTime;

            // Tilts the bullet to the slope of its current velocity as atan(vy/vx) in degrees. For
            // example, vx 10 and vy 10 give 45.
            currentAngle.z = Mathf.Atan((MoveSpeed.y + GritySpeed.y) / MoveSpeed.x) * Mathf.Rad2Deg;
            transform.eulerAngles= currentAngle;
        }
        

    }
    

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player"&&canDo)
        {
            // Only a collider named "PlayerLeft" counts as the left player; any other
            // "Player"-tagged name is treated as the right one.
            bool isLeft = other.name == "PlayerLeft";
            hit(isLeft,other);
            Effect_kick.GetComponent<Transform>().position = this.gameObject.GetComponent<Transform>().position;
            Effect_kick.SetActive(true);
            // The visuals live under the parent, so they are hidden at once, and the whole bullet
            // hierarchy is destroyed 2 seconds later.
            transform.parent.GetComponentInChildren<SpriteRenderer>().enabled=false;
            transform.parent.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
            Destroy(transform.parent.gameObject,2);
            // Blocks further hits until the bullet leaves a player trigger again.
            canDo=false;
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canDo=true;
        }

    }

    /// <summary>
    /// Clearing throw_flag stops all movement in FixedUpdate, not just gravity; liziMove sets
    /// throw_flag the same way.
    /// </summary>
    public void CloseGravity()
    {
        throw_flag = 0;
    }
    /// <summary>
    /// ThrowThing and TraceBullet subtract 1 with no floor. BigBullet subtracts 2, clamped at 0,
    /// and HPBullet adds 1, capped at 5, then starts HitedRecover. FatBullet subtracts 1 and calls
    /// BeHuge with fatfac. For example, a value of 1 hit by BigBullet becomes 0.
    /// </summary>
    void hit(bool isCharactorA,Collider other){
        print(type);
        if (isCharactorA)
        {
            print(isCharactorA);
            switch (type)
            {
                case BulletType.ThrowThing:
                    GameData.player1FatValue--;
                    break;
                case BulletType.BigBullet:
                    GameData.player1FatValue = Mathf.Max(GameData.player1FatValue - 2, 0);
                    break;
                case BulletType.HPBullet:
                    GameData.player1FatValue = Mathf.Min(GameData.player1FatValue+1, 5);
                    StartCoroutine(other.GetComponent<CharactorA>().HitedRecover());
                    break;
                case BulletType.TraceBullet:
                    GameData.player1FatValue--;
                    break;
                case BulletType.FatBullet:
                    Debug.Log("fat1");
                    GameData.player1FatValue--;
                    other.GetComponent<CharactorA>().BeHuge(fatfac);
                    Debug.Log("fat1");
                    break;
                default:
                    break;
            }
            
        }
        else
        {
            switch (type)
            {
                case BulletType.ThrowThing:
                    GameData.player2FatValue--;
                    break;
                case BulletType.BigBullet:
                    GameData.player2FatValue= Mathf.Max(GameData.player2FatValue - 2, 0);
                    break;
                case BulletType.HPBullet:
                    GameData.player2FatValue= Mathf.Min(GameData.player2FatValue + 1, 5);
                    StartCoroutine(other.GetComponent<CharactorB>().HitedRecover());
                    break;
                case BulletType.TraceBullet:
                    GameData.player2FatValue--;
                    break;
                case BulletType.FatBullet:
                    Debug.Log("fat2");
                    GameData.player2FatValue--;
                    other.GetComponent<CharactorB>().BeHuge(fatfac);
                    Debug.Log("fat2");
                    break;
                default:
                    break;
            }
        }
    }
}
