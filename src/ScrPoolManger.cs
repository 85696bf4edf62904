/*
 * Object pool keyed by prefab name. JoinPool deactivates and stores an object. OutPool reactivates
 * the oldest stored object or, when none is stored, instantiates the prefab from
 * Resources/Prefabs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScrPoolManger : MonoBehaviour
{
	public static ScrPoolManger instance;

	public Dictionary<string, ArrayList> pool;

	private void Awake()
	{
		instance = this;
		pool = new Dictionary<string, ArrayList>();
	}

	public void JoinPool(GameObject obj)
	{
		obj.SetActive(false);
		// Unity appends "(Clone)" to instantiated names, so stripping it lets clones share their
		// prefab's key.
		string objName = obj.name.Replace("(Clone)", string.Empty);
		if (pool.ContainsKey(objName))
		{
			pool[objName].Add(obj);
		}
		else
		{
			pool.Add(objName, new ArrayList { obj });
		}
	}

	public GameObject OutPool(string objName)
	{
		if (pool.ContainsKey(objName) && pool[objName].Count > 0)
		{
			GameObject obj = pool[objName][0] as GameObject;
			pool[objName].Remove(obj);
			obj.SetActive(true);
			return obj;
		}
		return Instantiate(Resources.Load<GameObject>("Prefabs/" + objName));
	}
}
