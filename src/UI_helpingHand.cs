using UnityEngine;

/// <summary>
/// Held by Game_Controller; no behaviour of its own.
/// </summary>
public class UI_helpingHand : MonoBehaviour {
}
