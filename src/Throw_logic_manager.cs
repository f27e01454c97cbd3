/*
 * Charges and fires the left player's shot with Space. Holding Space builds pressTime up to
 * maxPressTime and shows it through Player1LineChange.linetime. Releasing it spawns the prefab for
 * the current type, with power a*pressTime+b and the aim line's angle. A cool-down gates shots,
 * and the 5 key selects FatBullet.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Throw_logic_manager : MonoBehaviour
{
    [Header("初始速度控制(v=a*pressTime+b)")]
    public float pressTime;
    public float speed = 1.5f;
    public float Angle = 45;
    public float Gravity = -10;
    [Header("射击频率时间控制")]
    public float coldDown = 0.5f;
    [Header("按压时间控制")]
    public float minPressTime = 1f;
    public float maxPressTime = 2f;
    public float a = 10f;
    public float b = 10f;
    public GameObject[] BulletDic;
    public GameObject throw_thing;
    public GameObject throw_line;
    public BulletType type;

    private Vector3 MoveSpeed;
    private float dTime;
    private Vector3 currentAngle;
    private float coldDownTimer = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void GM()
    {
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            type = BulletType.FatBullet;
        }
    }

    // Update is called once per frame
    void Update()
    {
        GM();
        // The cool-down counts up from 0 after each shot. Until it reaches coldDown, all input is
        // ignored, including a Space release.
        if (coldDownTimer < coldDown)
        {
            coldDownTimer += Time.deltaTime;
            return;
        }
        if (Input.GetKey(KeyCode.Space))
        {
           
            // pressTime can pass maxPressTime by up to one frame's deltaTime before this check
            // stops it.
            if(pressTime < maxPressTime)
            {
                pressTime += Time.deltaTime;
                Player1LineChange.linetime = pressTime;
            }
            
            
        }
    
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Player1LineChange.linetime = 0;
            // A short tap is raised to minPressTime. With the defaults, power is 10*1+10=20 at
            // minimum and about 10*2+10=30 at full charge.
            if (pressTime < minPressTime)
            {
                pressTime = minPressTime;
            }
            // Angle is written to the static Throw_logic.Angle before Instantiate, so the new
            // bullet's Start reads this value.
            Throw_logic.Angle = GetComponentInChildren<Line>().transform.eulerAngles.z + 90;
            this.gameObject.GetComponent<AudioSource>().Play();

            // BulletDic is indexed by the enum value, so its order must match BulletType.
            GameObject bullet = Instantiate(BulletDic[(int)type], this.transform.position, Quaternion.identity);
            // Power and host are set before the bullet's Start runs, and Start uses Power to build
            // the launch velocity.
            bullet.GetComponentInChildren<Throw_logic>().Power = a * pressTime + b;
            bullet.GetComponentInChildren<Throw_logic>().host = Charactor.Left;
            // In the scenes "Game" and "Game3", a non-default bullet lasts one shot, after which
            // the type goes back to ThrowThing.
            if(type != BulletType.ThrowThing)
            {
                if (SceneManager.GetActiveScene().name == "Game" || SceneManager.GetActiveScene().name == "Game3")
                {
                    type = BulletType.ThrowThing;
                }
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
