// Stand-ins for the Standard Assets water parts WaterBase and PlanarReflection: they hold the
// shared material and record the tile and camera handed to WaterTileBeingRendered. Nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
        public Material sharedMaterial;
        internal Transform lastTile;
        internal Camera lastCamera;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            lastTile = tr;
            lastCamera = currentCam;
        }
    }

    public class PlanarReflection : MonoBehaviour
    {
        internal Transform lastTile;
        internal Camera lastCamera;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            lastTile = tr;
            lastCamera = currentCam;
        }
    }
}
