// The start program's scene-building tools: objects, prefabs and inspector fields filled in code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Headless;

public static class Build
{
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name = null, Transform parent = null) where T : Component
	{
		return Obj(name ?? typeof(T).Name, parent).AddComponent<T>();
	}

	public static T At<T>(T c, float x, float y) where T : Component
	{
		c.transform.position = new Vector3(x, y, 0);
		return c;
	}

	/// <summary>A prefab: kept outside the scene, copied by Instantiate.</summary>
	public static GameObject Prefab(GameObject go) { return Engine.AsPrefab(go); }

	/// <summary>A prefab with a component, set up by the given action.</summary>
	public static GameObject Prefab<T>(string name, Action<T> setup) where T : Component
	{
		var c = Add<T>(name);
		if (setup != null) setup(c);
		return Prefab(c.gameObject);
	}

	/// <summary>Fills every empty inspector field of engine or NGUI type with a placeholder child
	/// object (named Owner.Field or Owner.Field[i]); arrays get the given lengths ("Field", n, ...).</summary>
	public static T Fill<T>(T c, params object[] sizes) where T : Component
	{
		var lengths = new Dictionary<string, int>();
		for (int i = 0; i + 1 < sizes.Length; i += 2) lengths[(string)sizes[i]] = (int)sizes[i + 1];
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false)) continue;
				Type ft = f.FieldType;
				if (ft.IsArray && IsEngineType(ft.GetElementType()))
				{
					var old = (Array)f.GetValue(c);
					int n = lengths.TryGetValue(f.Name, out int k) ? k : old == null ? 0 : old.Length;
					var arr = Array.CreateInstance(ft.GetElementType(), n);
					for (int i = 0; i < n; i++)
					{
						object v = old != null && i < old.Length ? old.GetValue(i) : null;
						arr.SetValue(v as UnityEngine.Object ? v : Placeholder(ft.GetElementType(), c, f.Name + "[" + i + "]"), i);
					}
					f.SetValue(c, arr);
				}
				else if (IsEngineType(ft) && !(f.GetValue(c) as UnityEngine.Object))
					f.SetValue(c, Placeholder(ft, c, f.Name));
			}
		return c;
	}

	static bool IsEngineType(Type t) { return t.Assembly == typeof(GameObject).Assembly && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)); }

	static object Placeholder(Type t, Component owner, string field)
	{
		var go = Obj(owner.name + "." + field, owner.transform);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}

	public static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
