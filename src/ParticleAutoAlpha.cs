/*
 * Fades a particle system's start-colour alpha from a starting value to endValue over roughly
 * `time` seconds, in equal steps made once per frame by a coroutine. Setting isReplay causes
 * Update to call StartFade again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ParticleAutoAlpha : MonoBehaviour {
	public float time = 1f;
	public bool needModifyStartValue = false;
	float start;

	[Range(0,255)]
	public int startValue;
	[Range(0,255)]
	public int endValue;

	private ParticleSystem particleSystem;
	private int allClips;
	private float delta;
	public bool isReplay = false;

	void Start () {
		particleSystem = GetComponent<ParticleSystem>();
		// The initial alpha is kept so that later fades without needModifyStartValue begin from it
		// again.
		start = particleSystem.startColor.a;
		StartFade();
	}

	IEnumerator ModifyAlpha() {
		while(allClips > 0) {
			if(isReplay) {
				yield break;
			}
			particleSystem.startColor = new Color(particleSystem.startColor.r,particleSystem.startColor.g,particleSystem.startColor.b,
				particleSystem.startColor.a + delta);
			yield return 0;
			// Each pass consumes one step, so the loop runs allClips frames.
			allClips--;
		}
	}
	void Update() {
		if(isReplay) {
			isReplay = false;
			StartFade();
		}
	}

	public void StartFade() {
		float finalStartValue;
		if(needModifyStartValue) {
			finalStartValue = startValue / 255f;
		}
		else {
			finalStartValue = start;
		}
		particleSystem.startColor = new Color(particleSystem.startColor.r, particleSystem.startColor.g, particleSystem.startColor.b, finalStartValue);
		// One step per frame at the target frame rate (or the measured rate when none is set): a time of 1 at 30 fps gives 30 steps.
		int frameRate = Application.targetFrameRate > 0 ? Application.targetFrameRate : Mathf.Max(1, Mathf.RoundToInt(1f / Mathf.Max(Time.smoothDeltaTime, Time.deltaTime)));
		allClips = (int)(time * frameRate);
		// For the step size, alpha going from 1 to an endValue of 0 over 30 steps gives -1/30 per
		// frame.
		delta = ((endValue / 255f) - particleSystem.startColor.a) / allClips;
		StartCoroutine(ModifyAlpha());
	}
}
