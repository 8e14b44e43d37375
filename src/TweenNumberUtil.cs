using UnityEngine;

/// <summary>
/// Number tween component, the type of JewelGameLogicControl's coin tween slots; nothing calls it.
/// </summary>
[System.Serializable]
public class TweenNumberUtil : MonoBehaviour {
}
