using UnityEngine;

/// <summary>
/// this script is for a simple keyframe animation.
/// </summary>
public class KeyAnimationScript : MonoBehaviour {
	//the frame being displayed at the current frame
	protected int currentIndex =0;
	public Texture2D[] textures;
	//satore the amount of time that has elapsed since the last frame
	protected float deltaTime =0;
	//specify the frame rate of the animation
	public float frameRate =0.02f;
	//the shader property that will be modified; by default, it is _MainTex, the diffuse texture of the material
	public string texturePropertyName ="_MainTex";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		this.deltaTime+= Time.deltaTime; //increment the delta time by the amount of time that's gone by
		// frameRate is seconds per image, so 0.02 swaps about 50 times a second.
		if(this.deltaTime > this.frameRate)
		{
			// Zeroing drops the overshoot, so a long frame still advances only one image.
			this.deltaTime =0;
			// The first swap shows element 1; element 0 appears only after the wrap.
			this.currentIndex+=1;
			if(this.currentIndex >= this.textures.Length) 
			{
				this.currentIndex =0;
			}
			GetComponent<Renderer>().material.SetTexture(this.texturePropertyName, textures[this.currentIndex]);
		}
	}
}
