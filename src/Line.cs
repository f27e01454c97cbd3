using UnityEngine;

/// <summary>
/// Marks the aim line under a thrower; the throw managers read its Z rotation as the throw
/// direction.
/// </summary>
public class Line : MonoBehaviour
{
}
