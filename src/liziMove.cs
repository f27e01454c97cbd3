/*
 * Homes a thrown bullet onto the opposing player. The target is found by name from the Throw_logic
 * host. Once the bullet is within distance, it stops its arc and moves straight toward a point 0.5
 * above the target at speed units per second.
 */
using UnityEngine;


public class liziMove : MonoBehaviour
{
    GameObject enemy;
    bool isMagnet=false;
    string enemyName;
    public float speed = 10f;
    public float distance=2f;

    void Start()
    {
        // A Right host targets PlayerLeft, and any other host targets PlayerRight. GameObject.Find
        // returns null if no active object has that name.
        if (this.GetComponent<Throw_logic>().host == Charactor.Right)
        {
            enemyName = "PlayerLeft";

        }
        else
        {
            enemyName = "PlayerRight";
        }
        enemy=GameObject.Find(enemyName);
    }


    // Update is called once per frame
    void LateUpdate()
    {
        // Fires once, on the first frame in range: the gravity stop and one AimedByBullet
        // coroutine.
        if(!isMagnet&&Vector3.Distance(this.transform.position,enemy.transform.position)<distance)
        {
            isMagnet=true;
            this.GetComponent<Throw_logic>().throw_flag=0;
            if (enemyName == "PlayerLeft")
            {
                StartCoroutine(enemy.GetComponent<CharactorA>().AimedByBullet());
            }
            else
            {
                StartCoroutine(enemy.GetComponent<CharactorB>().AimedByBullet());
            }
        }
        print(isMagnet);
        if(isMagnet)
        {
            // MoveTowards never overshoots, so the bullet stops on the point and then follows it
            // as the target moves.
            transform.position=Vector3.MoveTowards(transform.position,enemy.transform.position+new Vector3(0,0.5f,0),Time.deltaTime*speed);
        }
    }
}
