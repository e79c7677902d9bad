/*
 * Pause and resume only open and close PauseWindow, while ChangeGameSpeed sets Unity's global
 * Time.timeScale directly.
 */
using UnityEngine;

public class PauseControl : Singleton<PauseControl>
{
    public static void PauseGame()
    {
        BaseWindowWrapper<PauseWindow>.Open();
    }

    public static void ResumeGame()
    {
        BaseWindowWrapper<PauseWindow>.Close();
    }

    public static void ChangeGameSpeed(float _speed)
    {
        Time.timeScale = _speed;
    }
}
