using System.Collections;
using UnityEngine;

/// <summary>
/// Player one's reactions to special bullets: the FatBullet makes it fatter, the HPBullet brings
/// back the size it started with, and a homing bullet nearby shows the aimed-at marker.
/// </summary>
public class CharactorA : MonoBehaviour
{
    public GameObject aimed;

    Vector3 scale_start;

    void Start()
    {
        scale_start = transform.localScale;
    }

    public void BeHuge(float fatfac)
    {
        transform.localScale += scale_start * fatfac;
    }

    public IEnumerator HitedRecover()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = scale_start;
    }

    public IEnumerator AimedByBullet()
    {
        aimed.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        aimed.SetActive(false);
    }
}
