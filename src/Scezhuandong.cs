/*
 * While exactly one touch drags at least 0.5 from its start point, rotates this object about its
 * local Y axis by the Mouse X axis scaled by 旋转速度.
 */
using UnityEngine;

public class Scezhuandong : MonoBehaviour
{
	public Vector3 v1;

	public Vector3 v2;

	public float 旋转速度 = 2f;

	private void Update()
	{
		if (Input.touchCount <= 0)
		{
			return;
		}
		if (Input.touchCount == 1)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				v1 = Input.touches[0].position;
			}
			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				v2 = Input.mousePosition;
				if (Vector3.Distance(v1, v2) >= 0.5f)
				{
					transform.Rotate(0f, Input.GetAxis("Mouse X") * 旋转速度, 0f);
				}
			}
		}
	}
}
