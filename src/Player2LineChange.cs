using UnityEngine;

/// <summary>
/// Stretches this object's X scale by player two's charge time, which is kept in the static
/// linetime2.
/// </summary>
public class Player2LineChange : MonoBehaviour
{
    public static float linetime2;

    Vector3 scale_start;

    float x_start;

    // Start is called before the first frame update
    void Start()
    {
        scale_start = gameObject.GetComponent<Transform>().localScale;
        x_start = scale_start.x;
    }

    // Update is called once per frame
    void Update()
    {
        // With linetime2 at 0 the width is the same as at Start; a value of 1 doubles it.
        scale_start.x = x_start * (linetime2 + 1);
        gameObject.GetComponent<Transform>().localScale = scale_start;
    }
}
