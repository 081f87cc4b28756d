using UnityEngine;

/// <summary>
/// Base of the in-game panels; no behaviour of its own.
/// </summary>
public class BaseUI : MonoBehaviour {
}
