using UnityEngine;

/// <summary>
/// Clip plane projection of the town camera; ClipPlane names the layers it clips by.
/// </summary>
public class ClipPlaneProject : MonoBehaviour
{
    public enum ClipPlane
    {
        /// <summary>
        /// Layer of the map's figures that appear as they come near (see AutoShow).
        /// </summary>
        RPGPlayerTSplat = 21,
    }
}
