using UnityEngine;

/// <summary>
/// Chest controller: opens the chest's screen of cards.
/// </summary>
public class ChestController : MonoBehaviour
{
    public ChestGrade chestGrade;
    public ChestUI chestUI;

    /// <summary>
    /// Pauses the game and opens the chest screen, which undoes both when it closes.
    /// </summary>
    public void Initialize()
    {
        Time.timeScale = 0;
        UIStoreMenu.IsSubWindowOpen = true;
        chestUI.Initialize(gameObject, chestGrade);
    }
}
