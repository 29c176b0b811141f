/*
 * Sets this object's local scale to the reciprocal of the root transform's scale on each axis, so
 * 0.01 becomes 100, and 0 stays 0.
 */
using UnityEngine;

public class Object3DScaleByUIScript : MonoBehaviour {

	void Start () {
		Vector3 rootUILocalSize = transform.root.localScale;
		float xScale = rootUILocalSize.x != 0 ? 1 / rootUILocalSize.x : 0;
		float yScale = rootUILocalSize.y != 0 ? 1 / rootUILocalSize.y : 0;
		float zScale = rootUILocalSize.z != 0 ? 1 / rootUILocalSize.z : 0;
		transform.localScale = new Vector3(xScale,yScale,zScale);
	}
}
