/*
 * Moves the object in local space from `from` to `to` along an arc around a randomly shifted pivot
 * over about one second, then resets it to the origin and deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArcMove : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	float mF1;
	float mF2;
	float mFloat;

	bool isYes;
	void Start ()
	{
		mF1 = Random.Range (-5F, 5F);
		mF2 = Random.Range (0F, 1F);

		isYes = true;
		
	}
	
	void Update ()
	{
		if (isYes)
		{
			mFloat += Time.deltaTime;

			Vector3 center = (from+to)*0.5f;
			center -= new Vector3 (mF2, mF1 ,0);
			Vector3 C0 = from - center;
			Vector3 C1 = to - center;

			// Slerp clamps mFloat at 1, so the position settles on `to` and the reset can start.
			transform.localPosition = Vector3.Slerp(C0, C1, mFloat);

			transform.localPosition += center;


			if (transform.localPosition == to)
			{
				StartCoroutine (Reset());
			}
		}

	}

	IEnumerator Reset()
	{
		yield return new WaitForSeconds (0.2f);
		transform.localPosition = Vector3.zero;
		mFloat = 0;
		gameObject.SetActive (false);
	}
}
