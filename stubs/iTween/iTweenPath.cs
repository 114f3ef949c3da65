// Stands in for the iTween tweening plug-in's iTweenPath: a component that names a path of nodes.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers each path by case-insensitive name on Awake; GetPath returns a copy of its nodes.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

	void Awake()
	{
		if (pathName != null) paths[pathName] = this;
	}

	void OnDestroy()
	{
		iTweenPath p;
		if (pathName != null && paths.TryGetValue(pathName, out p) && (object)p == (object)this) paths.Remove(pathName);
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath p;
		if (requestedName != null && paths.TryGetValue(requestedName, out p) && p != null && p.nodes != null)
			return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
