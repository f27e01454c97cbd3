/*
 * Charges and fires a throw from the Return or keypad-0 key, with the shot's host set to
 * Charactor.Right. While the key is held after the cooldown, pressTime grows and is copied into
 * Player2LineChange.linetime2. Releasing the key spawns the BulletDic prefab at index (int)type
 * and sets its power from pressTime. It then resets pressTime and the cooldown timer.
 */
using UnityEngine;

public class Throw_logic_manager2 : MonoBehaviour
{
    public float speed = 1.5f;
    public float Angle = 45;
    public float Gravity = -10;

    [Header("射击频率时间控制")]
    public float coldDown = 0.5f;
    [Header("按压时间控制")]//最小按压时间，最大按压时间
    public float minPressTime = 1f;
    public float maxPressTime = 2;

    [SerializeField]
    public GameObject[] BulletDic;

    private float Power = 10f;

    public float a = 10f;
    public float b = 10f;

    private Vector3 MoveSpeed;

    private float dTime;

    private Vector3 currentAngle;

    [Header("初始速度控制(v=a*pressTime+b)")]//按压时间加长
    public float pressTime;

    private float coldDownTimer;


    public GameObject throw_thing;

    public GameObject throw_line;

    public BulletType type;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Until coldDown seconds have built up, Update returns early, so holding or releasing the
        // key does nothing. For example, with coldDown 0.5 the next shot can start only half a
        // second after the last one.
        if (coldDownTimer < coldDown)
        {
            coldDownTimer += Time.deltaTime;
            return;
        }

        if (Input.GetKey(KeyCode.Return)||Input.GetKey(KeyCode.Keypad0))
        {
            // The check happens before adding, so pressTime can go past maxPressTime by up to one
            // frame's deltaTime.
            if(pressTime < maxPressTime)
            {
                pressTime += Time.deltaTime;
                Player2LineChange.linetime2=pressTime;
            }
       
        }

        if (Input.GetKeyUp(KeyCode.Return)|| Input.GetKeyUp(KeyCode.Keypad0))
        {
            Player2LineChange.linetime2=0;
            // A short tap still fires at the minimum strength. With the defaults a=10, b=10 and
            // minPressTime 1, Power is 20, and a full 2-second charge gives about 30.
            if (pressTime<minPressTime)
            {
                pressTime = minPressTime;
            }
            // The static Throw_logic.Angle is set from the child Line's z rotation plus 90 before
            // the bullet is created.
            Throw_logic.Angle = GetComponentInChildren<Line>().transform.eulerAngles.z+90;
            Debug.Log("1");
            GetComponent<AudioSource>().Play();
            GameObject bullet = Instantiate(BulletDic[(int)type], this.transform.position, Quaternion.identity);
     

            bullet.GetComponentInChildren<Throw_logic>().Power = a * pressTime + b;
            bullet.GetComponentInChildren<Throw_logic>().host = Charactor.Right;
            // Any bullet type other than ThrowThing or FatBullet lasts for only one shot, and
            // after firing the type goes back to ThrowThing.
            if (type != BulletType.ThrowThing && type != BulletType.FatBullet)
            {
                type = BulletType.ThrowThing;
            }
            pressTime = 0;
            coldDownTimer = 0;
        }
    }

    public void setBulletType(BulletType Type)
    {
        type = Type;
    }
}
