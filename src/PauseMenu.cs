using UnityEngine;

/// <summary>
/// The pause menu: while it is on, time stands still.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public void MenuOff()
    {
        // Time runs again once the menu is off.
        Time.timeScale = 1f;
    }
}
