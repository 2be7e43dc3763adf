using UnityEngine;

/// <summary>
/// The level's end panels, found by name as "UIController" by the exit and the enemy weapons.
/// </summary>
public class UIController : MonoBehaviour {
    public GameObject LevelCompletePanel, LevelFailPanel;

    public void LevelComplete()
    {
        LevelCompletePanel.SetActive(true);
    }
    public void LevelFail()
    {
        LevelFailPanel.SetActive(true);
    }
}
