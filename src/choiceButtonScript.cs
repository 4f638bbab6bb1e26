using UnityEngine;

/// <summary>
/// Holds the player's decline choice, shared by every instance. The main menu resets it.
/// </summary>
public class choiceButtonScript : MonoBehaviour
{
    public static bool Decline;
}
