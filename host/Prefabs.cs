// The prefab table: for each Resources path that the code loads as a prefab, the object and scripts that
// the prefab holds. Each prefab is a static method named after the path's last part.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        public static GameObject Get(string path)
        {
            string leaf = path.Substring(path.LastIndexOf('/') + 1);
            MethodInfo build = typeof(Prefabs).GetMethod(leaf, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (build == null) return null;
            return Engine.AsAsset(() => (GameObject)build.Invoke(null, null));
        }

        static GameObject CloudLoad()
        {
            return Scenes.Layer(Scenes.Obj("CloudLoad", typeof(CloudContorl)), "CLOUD");
        }
    }
}
