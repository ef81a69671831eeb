// Stand-in for the engine's UnityEngine.Material: a shader and its property values (held, not drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> properties_ = new Dictionary<string, object>();

		// A blank material, as a placeholder asset.
		internal Material() { name = ""; }

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			properties_ = new Dictionary<string, object>(source.properties_);
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;

		public Color color
		{
			get { return properties_.TryGetValue("_Color", out var value) ? (Color)value : Color.white; }
			set { properties_["_Color"] = value; }
		}

		public Texture mainTexture
		{
			get { return properties_.TryGetValue("_MainTex", out var value) ? (Texture)value : null; }
			set { properties_["_MainTex"] = value; }
		}

		// The shader's properties are part of the engine asset; the stand-in knows those set on it.
		public bool HasProperty(string propertyName) { return properties_.ContainsKey(propertyName); }

		public void SetFloat(string propertyName, float value) { properties_[propertyName] = value; }

		public void SetColor(string propertyName, Color value) { properties_[propertyName] = value; }
	}
}
