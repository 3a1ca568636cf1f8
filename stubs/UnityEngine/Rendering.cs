// Stand-in for Unity's engine (not rebuilt): value types, materials and textures, terrain layers,
// colliders and cameras. The renderer is not rebuilt: Blit records on the destination what it drew.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public record struct Color(float r, float g, float b, float a)
	{
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color black => new Color(0, 0, 0);
		public static Color blue => new Color(0, 0, 1);
	}

	public record struct Vector2(float x, float y)
	{
		public override string ToString() => "(" + x + ", " + y + ")";
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public class Texture
	{
		public string name;
	}

	public class Texture2D : Texture { }

	public class Material
	{
		public string name;
		public Texture mainTexture;
		public Color color;
		public readonly Dictionary<string, object> properties = new Dictionary<string, object>();
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class SplatPrototype
	{
		public Texture2D texture;
		public Vector2 tileSize = new Vector2(15, 15);
		public float smoothness;
	}

	public class TerrainData
	{
		public SplatPrototype[] splatPrototypes;
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
	}

	public class Collider : Component { }

	/// <summary>An image: the scene itself, or what Blit drew from a source through a material.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture source;
		public Material material;

		public override string ToString() => material == null ? "scene"
			: material.name + string.Concat(material.properties.Select(p => " " + p.Key + "=" + p.Value)) + " over " + source;
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.source = source;
			dest.material = mat;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The image that the last Render ended with.</summary>
		public RenderTexture frame;

		/// <summary>Draws the scene, then passes it through each enabled OnRenderImage on this object.</summary>
		public void Render()
		{
			var image = new RenderTexture();
			foreach (var effect in gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
			{
				var output = new RenderTexture();
				if (Engine.Send(effect, "OnRenderImage", image, output)) image = output;
			}
			frame = image;
		}
	}
}
