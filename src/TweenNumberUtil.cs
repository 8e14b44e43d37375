using UnityEngine;

/// <summary>
/// Number tween component: the type of JewelGameLogicControl's coin tween fields, coinUpdateTween and coinDeleteTween.
/// </summary>
[System.Serializable]
public class TweenNumberUtil : MonoBehaviour {
}
