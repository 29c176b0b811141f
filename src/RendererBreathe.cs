/*
 * Makes a renderer's materials pulse by stepping the _TintColor between startColor and endColor.
 * OnEnable computes per-frame steps and sets the colour to endColor. Update waits startHoverTime
 * seconds' worth of frames, moves the colour down toward startColor, turns back up once it passes
 * below startColor and pauses again. OnDisable resets the colour to startColor.
 */
using UnityEngine;

public class RendererBreathe : MonoBehaviour {
	public Color startColor = new Color(0,0,0,0);
	public Color endColor = new Color(0,0,0,0.5f);
	public float duration = 5;

	public float startHoverTime = 1.3f;
	private float deltaA;
	private float deltaR;
	private float deltaG;
	private float deltaB;
	private bool isUpsideDown;

	private int nowHoverFrame;
	private int frameRate;

	string propertyName = "_TintColor";

	Renderer renderer;

	void OnEnable () {
		renderer = GetComponent<Renderer>();
		// The target frame rate, or the measured rate when none is set.
		frameRate = Application.targetFrameRate > 0 ? Application.targetFrameRate : Mathf.Max(1, Mathf.RoundToInt(1f / Mathf.Max(Time.smoothDeltaTime, Time.deltaTime)));
		// Each per-frame step is sized so that a full sweep takes `duration` seconds: alpha going
		// from 0 to 0.5 over 5 s at 30 fps gives 0.5/30/5, about 0.0033 per frame.
		deltaA = (endColor.a - startColor.a) / frameRate / duration;
		deltaR = (endColor.r - startColor.r) / frameRate / duration;
		deltaG = (endColor.g - startColor.g) / frameRate / duration;
		deltaB = (endColor.b - startColor.b) / frameRate / duration;
		isUpsideDown = true;

		Material[] materials = new Material[renderer.materials.Length];
		int i = 0;
		foreach(Material material in renderer.materials) {
			materials[i] = material;
			materials[i].SetColor(propertyName, endColor);
			i++;
		}
		renderer.materials = materials;
	}

	void OnDisable() {
		Material[] materials = new Material[renderer.materials.Length];
		int i = 0;
		foreach(Material material in renderer.materials) {
			materials[i] = material;
			materials[i].SetColor(propertyName, startColor);
			i++;
		}
		renderer.materials = materials;
	}

	void Update () {
		// The hover counts frames, not seconds: 1.3 s at 30 fps holds for 39 frames.
		if(nowHoverFrame < startHoverTime * frameRate) {
			nowHoverFrame++;
			return;
		}

		// Only the first material's colour decides the direction. Rising above endColor on any
		// channel turns the motion downward.
		if(renderer.materials[0].GetColor(propertyName).a > endColor.a 
			|| renderer.materials[0].GetColor(propertyName).r > endColor.r 
			|| renderer.materials[0].GetColor(propertyName).g > endColor.g 
			|| renderer.materials[0].GetColor(propertyName).b > endColor.b) {
			isUpsideDown = true;
		}

		if(renderer.materials[0].GetColor(propertyName).a < startColor.a 
			|| renderer.materials[0].GetColor(propertyName).r < startColor.r 
			|| renderer.materials[0].GetColor(propertyName).g < startColor.g 
			|| renderer.materials[0].GetColor(propertyName).b < startColor.b) {
			isUpsideDown = false;
			// Dropping below startColor on any channel restarts the hover pause before the rise
			// begins.
			nowHoverFrame = 0;
		}

		Material[] materials = new Material[renderer.materials.Length];
		int i = 0;
		foreach(Material material in renderer.materials) {
			materials[i] = material;
			Color originColor = material.GetColor(propertyName);
			int upsideDownFlag = 1;
			if(isUpsideDown) {
				upsideDownFlag = -1;
			}
			originColor = new Color(originColor.r + deltaR * upsideDownFlag, originColor.g + deltaG * upsideDownFlag, originColor.b + deltaB * upsideDownFlag, originColor.a + deltaA * upsideDownFlag);
			materials[i].SetColor(propertyName, originColor);
			i++;
		}
		renderer.materials = materials;
	}
}
