// Stand-in for the Unity engine: Resources.Load and Instantiate. A prefab is a small JSON file under
// Resources/ (see README); Graphic/ paths give blank placeholder textures, Audio/ paths give clips,
// anything else gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		/// <summary>The folder that holds the prefab files.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			string file = Path.Combine(root, path + ".prefab");
			if (File.Exists(file)) o = Prefab.load(file);
			else if (path.StartsWith("Graphic/")) o = new Texture2D(64, 64) { name = Path.GetFileName(path) };
			else if (path.StartsWith("Audio/")) o = new AudioClip { name = Path.GetFileName(path), length = path.StartsWith("Audio/Music/") ? 120f : 1f };
			cache[path] = o;
			return o;
		}
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		/// <summary>
		/// Does nothing here and returns nothing, and the cache keeps every loaded path; Unity
		/// frees assets that nothing references and returns an operation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	static class Prefab
	{
		internal static GameObject load(string file)
		{
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			bool was = World.buildingTemplate;
			World.buildingTemplate = true;
			try
			{
				var refs = new List<Action>();
				GameObject go = build(doc.RootElement, Path.GetFileNameWithoutExtension(file), null, refs);
				refs.ForEach(a => a());
				return go;
			}
			finally { World.buildingTemplate = was; }
		}

		static GameObject build(JsonElement e, string defaultName, GameObject parent, List<Action> refs)
		{
			JsonElement v;
			GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : defaultName);
			GameObject root = parent == null ? go : parent.transform.root.gameObject;
			if (parent != null) go.transform.parent = parent.transform;
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("position", out v)) go.transform.localPosition = (Vector3)convert(v, typeof(Vector3), root, refs, null);
			if (e.TryGetProperty("rotation", out v)) go.transform.rotation = Quaternion.Euler((Vector3)convert(v, typeof(Vector3), root, refs, null));
			if (e.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)convert(v, typeof(Vector3), root, refs, null);
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray()) build(c, "child", go, refs);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					string type = c.GetProperty("type").GetString();
					Component comp = go.AddComponent(type);
					if (comp == null) throw new InvalidDataException("unknown component type " + type);
					set(comp, c, root, refs);
				}
			return go;
		}

		static void set(object target, JsonElement e, GameObject root, List<Action> refs)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "type") continue;
				Type t = target.GetType();
				FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				PropertyInfo pr = f == null ? t.GetProperty(p.Name) : null;
				if (f == null && pr == null) throw new InvalidDataException(t.Name + " has no member " + p.Name);
				Type mt = f != null ? f.FieldType : pr.PropertyType;
				Action<object> assign = x => { if (f != null) f.SetValue(target, x); else pr.SetValue(target, x); };
				object current = f != null ? f.GetValue(target) : pr.GetValue(target);
				object value = convert(p.Value, mt, root, refs, assign, current);
				if (value != null || p.Value.ValueKind == JsonValueKind.Null) assign(value);
			}
		}

		/// <summary>Converts a JSON value to the member type; a {"ref": path} is resolved once the whole prefab is built.</summary>
		static object convert(JsonElement v, Type t, GameObject root, List<Action> refs, Action<object> assign, object current = null)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(bool)) return v.GetBoolean();
			if (t == typeof(int)) return v.GetInt32();
			if (t == typeof(float)) return v.GetSingle();
			if (t == typeof(double)) return v.GetDouble();
			if (t == typeof(string)) return v.GetString();
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
			if (t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Color) || t == typeof(Rect) || t == typeof(Quaternion))
			{
				float[] n = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
				float at(int i) { return i < n.Length ? n[i] : (t == typeof(Color) ? 1f : 0f); }
				if (t == typeof(Vector3)) return new Vector3(at(0), at(1), at(2));
				if (t == typeof(Vector2)) return new Vector2(at(0), at(1));
				if (t == typeof(Color)) return new Color(at(0), at(1), at(2), at(3));
				if (t == typeof(Quaternion)) return Quaternion.Euler(at(0), at(1), at(2));
				return new Rect(at(0), at(1), at(2), at(3));
			}
			if (v.ValueKind == JsonValueKind.Array)
			{
				Type elem = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
				JsonElement[] items = v.EnumerateArray().ToArray();
				IList list = t.IsArray ? (IList)Array.CreateInstance(elem, items.Length) : (IList)Activator.CreateInstance(t.IsInterface ? typeof(ArrayList) : t);
				for (int i = 0; i < items.Length; i++)
				{
					int k = i;
					if (!t.IsArray) list.Add(null);
					object x = convert(items[i], elem, root, refs, o => list[k] = o);
					if (x != null) list[k] = x;
				}
				return list;
			}
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out JsonElement r))
			{
				string path = r.GetString();
				refs.Add(() => assign(reference(root, path, t)));
				return null;
			}
			if (v.ValueKind == JsonValueKind.Object)
			{
				object o = current ?? Activator.CreateInstance(t);
				set(o, v, root, refs);
				return o;
			}
			if (v.ValueKind == JsonValueKind.String && typeof(Object).IsAssignableFrom(t)) return Resources.Load(v.GetString());
			throw new InvalidDataException("cannot read " + v + " as " + t.Name);
		}

		static object reference(GameObject root, string path, Type t)
		{
			Transform at = root.transform;
			if (!string.IsNullOrEmpty(path))
				foreach (string part in path.Split('/'))
					at = at.children.FirstOrDefault(c => c.name == part) ?? throw new InvalidDataException("no child " + path + " in " + root.name);
			if (t == typeof(GameObject) || t == typeof(object)) return at.gameObject;
			if (t == typeof(Transform)) return at;
			return at.gameObject.GetComponent(t);
		}
	}

	/// <summary>Copies a game object with its children and components; references inside the copied hierarchy point at the copies.</summary>
	static class Cloner
	{
		internal static GameObject clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			bool was = World.buildingTemplate;
			World.buildingTemplate = false;
			GameObject copy;
			try { copy = copyTree(original, null, map); }
			finally { World.buildingTemplate = was; }
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component src && !(src is Transform)) copyFields(src, (Component)pair.Value, map);
			if (copy.inScene) foreach (var pair in map.ToList()) if (pair.Value is Component c) World.awake(c);
			return copy;
		}

		static GameObject copyTree(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(o.name) { tag = o.tag, active = o.active, layer = o.layer };
			map[o] = g;
			map[o.transform] = g.transform;
			if (parent != null) g.transform.parent = parent;
			g.transform.localPosition = parent == null ? o.transform.position : o.transform.localPosition;
			g.transform.rotation = o.transform.rotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.attach(g);
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in o.transform.children) copyTree(child.gameObject, g.transform, map);
			return g;
		}

		static bool engineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		static void copyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// For script types only public fields without NonSerialized are copied;
					// Unity's Instantiate also copies private fields marked SerializeField.
					bool serialized = engineType(t) ? f.Name != "started" && f.Name != "awoken" && f.Name != "serial" && !f.Name.Contains("k__BackingField")
						: f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute));
					if (!serialized || f.IsInitOnly) continue;
					f.SetValue(dst, remap(f.GetValue(src), map));
				}
		}

		static object remap(object v, Dictionary<Object, Object> map)
		{
			// A material held in a field gets a fresh copy here; Unity's Instantiate keeps the
			// reference to the same material asset.
			if (v is Material m) return new Material { mainTexture = m.mainTexture, color = m.color, mainTextureOffset = m.mainTextureOffset, name = m.name };
			if (v is Object o) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(remap(x, map));
				return n;
			}
			// An instance of a plain serializable class is shared by the original and the copy
			// here; Unity's Instantiate gives the copy its own instance.
			return v;
		}
	}
}
