using UnityEngine;

/// <summary>
/// The player's damage manager, looked up on "Player". No member of it is called.
/// </summary>
public class DamageManagerS : MonoBehaviour
{
}
