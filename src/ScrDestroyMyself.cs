/*
 * Destroys its GameObject DestroyTime seconds after Start runs.
 */
using UnityEngine;

public class ScrDestroyMyself : MonoBehaviour
{
	public float DestroyTime = 1f;

	private void Start()
	{
		Destroy(gameObject, DestroyTime);
	}
}
