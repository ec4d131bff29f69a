using UnityEngine;

/// <summary>
/// Sits on the fourth quest panel; q4bol is true while that panel shows, and GamePlayTractor then
/// clears the earlier quest and hint panels.
/// </summary>
public class Fountain_Move : MonoBehaviour
{
    public static bool q4bol;

    void OnEnable()
    {
        q4bol = true;
    }

    void OnDisable()
    {
        q4bol = false;
    }
}
