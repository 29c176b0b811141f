// Stand-in for the Unity engine: the reading of asset files for Resources and AssetBundle: text and bytes as TextAsset, a .prefab.json description as a prefab (with its serialized references and its children's, a label's "text" and an object's "tag"), a missing prefab or picture as a blank placeholder.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Resources.Load gives null for a path with no asset. Placeholder here gives a blank
	/// GameObject, a component of a fresh blank object, a 0×0 texture, a sprite, clip or material,
	/// and null only for other types such as TextAsset. A found file is read by the requested type,
	/// not by its import: a .prefab.json wins over same-named files, and a texture or sprite
	/// request decodes whatever file it finds. Other requests get a TextAsset of the raw bytes, so
	/// a TextAsset request for a picture file gets its bytes, where Unity gives null.
	/// </summary>
	internal static class AssetFiles
	{
		internal static Object Load(string dir, string path, Type type)
		{
			string full = Path.Combine(dir, path);
			string folder = Path.GetDirectoryName(full);
			string name = Path.GetFileName(full);
			string file = null;
			if (Directory.Exists(folder))
			{
				if (File.Exists(full + ".prefab.json"))
				{
					file = full + ".prefab.json";
				}
				else
				{
					foreach (string f in Directory.GetFiles(folder, name + ".*"))
					{
						if (Path.GetFileNameWithoutExtension(f) == name)
						{
							file = f;
							break;
						}
					}
				}
			}
			if (file != null)
			{
				return FromBytes(name, file.EndsWith(".prefab.json") ? ".prefab.json" : Path.GetExtension(file), File.ReadAllBytes(file), type);
			}
			return Placeholder(name, type);
		}

		internal static Object FromBytes(string name, string extension, byte[] bytes, Type type)
		{
			Object asset;
			if (extension == ".prefab.json")
			{
				asset = Prefab(JsonDocument.Parse(bytes).RootElement, null);
			}
			else if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite))
			{
				Texture2D tex = new Texture2D(0, 0);
				tex.LoadImage(bytes);
				asset = type == typeof(Sprite) ? (Object)Sprite.Create(tex, new Rect(0f, 0f, 0f, 0f), Vector2.zero) : tex;
			}
			else
			{
				asset = new TextAsset(bytes);
			}
			asset.name = name;
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		internal static Object Placeholder(string name, Type type)
		{
			Object asset = null;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				GameObject go = GameObject.Blank(name);
				go.m_Asset = true;
				asset = go;
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = GameObject.Blank(name);
				go.m_Asset = true;
				return go.GetComponent(type);
			}
			else if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				asset = new Texture2D(0, 0);
			}
			else if (type == typeof(Sprite) || type == typeof(AudioClip))
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			else if (type == typeof(Material))
			{
				asset = new Material((Shader)null);
			}
			if (asset != null)
			{
				asset.name = name;
			}
			return asset;
		}

		private static GameObject Prefab(JsonElement node, Transform parent)
		{
			JsonElement v;
			string name = node.TryGetProperty("name", out v) ? v.GetString() : "GameObject";
			GameObject go = GameObject.Blank(name);
			go.m_Blank = !node.TryGetProperty("blank", out v) || v.GetBoolean();
			if (parent == null)
			{
				go.m_Asset = true;
			}
			else
			{
				go.transform.SetParentInternal(parent);
			}
			if (node.TryGetProperty("active", out v))
			{
				go.m_ActiveSelf = v.GetBoolean();
			}
			if (node.TryGetProperty("tag", out v))
			{
				go.tag = v.GetString();
			}
			if (node.TryGetProperty("children", out v))
			{
				foreach (JsonElement child in v.EnumerateArray())
				{
					Prefab(child, go.transform);
				}
			}
			bool blank = go.m_Blank;
			go.m_Blank = false;
			if (node.TryGetProperty("components", out v))
			{
				foreach (JsonElement c in v.EnumerateArray())
				{
					Type t = FindType(c.GetString());
					if (t != null)
					{
						go.AddComponent(t);
					}
				}
			}
			if (node.TryGetProperty("fields", out v))
			{
				foreach (JsonProperty field in v.EnumerateObject())
				{
					SetReference(go, field.Name, field.Value);
				}
			}
			go.m_Blank = blank;
			if (blank)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					go.FillBlankReferences(c, 0);
				}
			}
			if (node.TryGetProperty("text", out v))
			{
				go.GetComponent<UI.Text>().text = v.GetString();
			}
			return go;
		}

		/// <summary>
		/// "fields": {"name": "child/path"} or {"name": ["path", ...]}: a serialized reference (or
		/// array of them) of the object's components, given by paths below the object ("" is the
		/// object itself); "child/path/name" is that field of the child's components (a toggle's group).
		/// </summary>
		private static void SetReference(GameObject go, string name, JsonElement paths)
		{
			int slash = name.LastIndexOf('/');
			GameObject owner = slash < 0 ? go : go.transform.FindPath(name.Substring(0, slash), true).gameObject;
			name = name.Substring(slash + 1);
			foreach (Component c in owner.m_Components)
			{
				foreach (System.Reflection.FieldInfo f in Object.SerializedFields(c.GetType()))
				{
					if (f.Name != name)
					{
						continue;
					}
					if (f.FieldType.IsArray)
					{
						Type e = f.FieldType.GetElementType();
						Array a = Array.CreateInstance(e, paths.GetArrayLength());
						int i = 0;
						foreach (JsonElement p in paths.EnumerateArray())
						{
							a.SetValue(Target(go, p.GetString(), e), i++);
						}
						f.SetValue(c, a);
					}
					else
					{
						f.SetValue(c, Target(go, paths.GetString(), f.FieldType));
					}
				}
			}
		}

		private static object Target(GameObject go, string path, Type type)
		{
			GameObject target = go.transform.FindPath(path, true).gameObject;
			return type == typeof(GameObject) ? (object)target : target.GetComponent(type);
		}

		private static Type FindType(string name)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null)
				{
					return t;
				}
			}
			return null;
		}
	}
}
