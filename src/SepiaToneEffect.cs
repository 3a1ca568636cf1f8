/*
 * Passes each rendered camera frame through the inherited material as a full-screen pass, in edit
 * mode as well.
 */
using UnityEngine;


	[ExecuteInEditMode]
	[AddComponentMenu("Image Effects/Sepia Tone")]
	public class SepiaToneEffect: ImageEffectBase
	{
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			Graphics.Blit (source, destination, material);
		}
	}
