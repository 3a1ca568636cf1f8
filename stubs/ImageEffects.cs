// Stand-in for the image-effect helpers (outside code): a material per effect, and the distortion
// pass that puts its parameters on the material and blits through it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;
	protected Material material => effectMaterial ??= new Material { name = GetType().Name };
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.properties["angle"] = angle;
		material.properties["center"] = center;
		material.properties["radius"] = radius;
		Graphics.Blit(source, destination, material);
	}
}
