/*
 * Every frame, copies the forward direction of an assigned light transform into the _WorldLightDir
 * vector of the sibling WaterBase's shared material.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [RequireComponent(typeof (WaterBase))]
    [ExecuteInEditMode]
    public class SpecularLighting : MonoBehaviour
    {
        public Transform specularLight;
        private WaterBase m_WaterBase;

        public SpecularLighting()
        {
        }

        public void Start()
        {
            m_WaterBase = (WaterBase) gameObject.GetComponent(typeof (WaterBase));
        }

        public void Update()
        {
            // Looks WaterBase up again whenever the cached reference is missing or destroyed.
            if (!m_WaterBase)
            {
                m_WaterBase = (WaterBase) gameObject.GetComponent(typeof (WaterBase));
            }
            if (specularLight && m_WaterBase.sharedMaterial)
            {
                // This is the shared material, so every renderer using it sees the same direction.
                m_WaterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }
    }
}
