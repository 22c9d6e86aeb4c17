using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode] // Make mirror live in-editor
    public class WaterTile : MonoBehaviour 
	{
		public PlanarReflection reflection;
		public WaterBase waterBase;
		
		public void Start () 
		{
			AcquireComponents();
		}

		
		/// <summary>
		/// Fields already set in the Inspector are kept; empty ones are looked up on the parent
		/// when there is one, otherwise on this object.
		/// </summary>
		void AcquireComponents()
		{
			if(!reflection)
			{
				if(transform.parent) 
				{
					reflection = transform.parent.GetComponent<PlanarReflection>();
				}
				else 
				{
					reflection = transform.GetComponent<PlanarReflection>();
				}
			}
			if(!waterBase)
			{
				if(transform.parent) 
				{
					waterBase = transform.parent.GetComponent<WaterBase>();
				}
				else 
				{
					waterBase = transform.GetComponent<WaterBase>();
				}
			}
		}
		
		// This inside all our scripts, will trigger again the <OnWillRenderObject> event for this class,
		// and we'll be "hackingly" calling OnWillRenderObject() on PlanarReflection too ..
		public void OnWillRenderObject()
		{
			if(reflection) 
			{
	       		// Camera.current is the camera drawing this tile right now, so each reflection and
	       		// water pass is prepared for that camera.
	       		reflection.WaterTileBeingRendered(transform, Camera.current);
			}
			if(waterBase) 
			{
	       		waterBase.WaterTileBeingRendered(transform, Camera.current);
			}
		}
	}
}
