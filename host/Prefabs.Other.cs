// Prefab table entries for the tip dialog: prefabs/TipPrefab holds TipControl and its ok and cancel buttons, on layer TIP.
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static GameObject TipPrefab()
        {
            GameObject tip = Scenes.Obj("TipPrefab", typeof(TipControl));
            Scenes.Child(tip, "tip_ok");
            Scenes.Child(tip, "tip_cancel");
            return Scenes.Layer(tip, "TIP");
        }
    }
}
