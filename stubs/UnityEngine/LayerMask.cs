// Stand-in for UnityEngine.LayerMask: layer names by a fixed table (Unity's built-in layers and the game's own).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// Layer names come only from this fixed table, unlike Unity, which reads the project's
        /// layer settings.
        /// </summary>
        private static readonly string[] _names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "army", "npc",
            "armyInvisible", "BattleSkill", "MeshCollider"
        };

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(_names, layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
