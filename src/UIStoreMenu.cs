using UnityEngine;

/// <summary>
/// Store menu.
/// </summary>
public class UIStoreMenu : MonoBehaviour
{
    /// <summary>
    /// True while a window such as a chest is open over the store.
    /// </summary>
    public static bool IsSubWindowOpen;
}
