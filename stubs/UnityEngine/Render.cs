// Stand-in for Unity: renderers, materials, textures, shaders and the render settings. Nothing
// draws; each keeps the state the game sets and reads.
namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1,
	}
}

namespace UnityEngine
{
	using UnityEngine.Rendering;

	public enum PrimitiveType
	{
		Cube = 3,
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Cubemap : Texture
	{
	}

	public class Shader : Object
	{
		// A blank shader carrying the name asked for.
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader { get; set; } = new Shader();   // a material always has a shader
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material[] mSharedMaterials = new Material[0];

		public bool enabled { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; }

		// Like Unity, hands out a copy of the array.
		public Material[] sharedMaterials
		{
			get { return (Material[])mSharedMaterials.Clone(); }
			set { mSharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		Transform[] mBones = new Transform[0];

		// Like Unity, hands out a copy of the array; a change counts once written back.
		public Transform[] bones
		{
			get { return (Transform[])mBones.Clone(); }
			set { mBones = value != null ? (Transform[])value.Clone() : new Transform[0]; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class LODGroup : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class LightmapData
	{
		public Texture2D lightmapColor;
	}

	public static class LightmapSettings
	{
		static LightmapData[] sLightmaps = new LightmapData[0];

		// Like Unity, hands out a copy of the array; a change counts once written back.
		public static LightmapData[] lightmaps
		{
			get { return (LightmapData[])sLightmaps.Clone(); }
			set { sLightmaps = value != null ? (LightmapData[])value.Clone() : new LightmapData[0]; }
		}
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	// Editor drawing: no-ops.
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	// Immediate-mode GUI: draws nothing, and no button is ever pressed.
	public static class GUI
	{
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}
}
