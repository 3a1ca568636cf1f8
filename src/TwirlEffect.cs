/*
 * Bends each rendered frame around center, using the angle and radius fields, through
 * ImageEffects.RenderDistortion and the inherited material; it also runs in edit mode.
 */
using UnityEngine;


	[ExecuteInEditMode]
	[AddComponentMenu("Image Effects/Twirl")]
	public class TwirlEffect: ImageEffectBase
	{
		
		public Vector2 radius = new Vector2(0.3F, 0.3F);
		public float angle = 50F;
		public Vector2 center = new Vector2(0.5F, 0.5F);
		
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
		}
	}
