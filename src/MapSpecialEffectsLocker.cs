/*
 * Drives the lock and unlock visuals of map region name labels. On each label, child 0 is shown
 * when the region is open and child 1, the lock image, is shown when it is locked. LockEffect and
 * UnlockEffect swap which child is active. SetCloudMaskAnimation starts a coroutine that plays a
 * timed DOTween sequence on the lock image and then raises onOpenRegionCallBack. The single
 * lockImgEffect object is shared, and each opening animation reparents it under the current
 * region's lock image.
 */
using DG.Tweening;
using UnityEngine;

public class MapSpecialEffectsLocker : MonoBehaviour
{
	public delegate void OpenRegionCallBack();

	public GameObject[] nameLabels;

	public GameObject lockImgEffect;

	public OpenRegionCallBack onOpenRegionCallBack;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void RegionBreatheEnable(int index)
	{
	}

	public void RegionBreatheDisable(int index)
	{
	}

	public void LockEffect(int index)
	{
		nameLabels[index].transform.GetChild(0).gameObject.SetActive(false);
		nameLabels[index].transform.GetChild(1).gameObject.SetActive(true);
		nameLabels[index].transform.GetChild(1).localScale = new Vector3(1.15f, 1.15f, 1.15f);
	}

	public void UnlockEffect(int index)
	{
		nameLabels[index].transform.GetChild(0).gameObject.SetActive(true);
		nameLabels[index].transform.GetChild(1).gameObject.SetActive(false);
	}

	public void LockRegionColor(int index, int type = 1)
	{
		LockEffect(index);
	}

	/// <summary>
	/// Type 1 applies the lighter of two grey tints and any other type applies the darker one.
	/// Renderer.materials returns per-renderer material instances, so other objects that share the
	/// material keep their tint.
	/// </summary>
	private void SetLockObj(GameObject obj, int type = 1)
	{
		Material[] materials = obj.GetComponent<Renderer>().materials;
		if (type == 1)
		{
			for (int i = 0; i < materials.Length; i++)
			{
				materials[i].SetColor("_TintColor", new Color(0.48235294f, 0.48235294f, 0.48235294f));
			}
		}
		else
		{
			for (int j = 0; j < materials.Length; j++)
			{
				materials[j].SetColor("_TintColor", new Color(0.11764706f, 0.11764706f, 0.11764706f));
			}
		}
	}

	public void SetCloudMaskAnimation(int index)
	{
		StartCoroutine(OpenRegionEffectPlay(index));
	}

	/// <summary>
	/// Each wait equals the length of the tween just started, so the steps run back to back: a 0.3
	/// s pause, four 0.1 s wobbles, a squash, a stretch, a hop and a restore, about 1.15 s before
	/// the callback.
	/// </summary>
	private System.Collections.IEnumerator OpenRegionEffectPlay(int index)
	{
		UnlockRegionColor(index);
		UnlockEffect(index);
		nameLabels[index].transform.GetChild(1).gameObject.SetActive(true);
		Transform lockImgTF = nameLabels[index].transform.GetChild(1);
		lockImgTF.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		yield return new WaitForSeconds(0.3f);
		// Relative rotations of +20, -20, +20 and -20 degrees cancel out, leaving the lock at its
		// starting angle.
		lockImgTF.DORotate(new Vector3(0f, 0f, 20f), 0.1f).SetRelative();
		yield return new WaitForSeconds(0.1f);
		lockImgTF.DORotate(new Vector3(0f, 0f, -20f), 0.1f).SetRelative();
		yield return new WaitForSeconds(0.1f);
		lockImgTF.DORotate(new Vector3(0f, 0f, 20f), 0.1f).SetRelative();
		yield return new WaitForSeconds(0.1f);
		lockImgTF.DORotate(new Vector3(0f, 0f, -20f), 0.1f).SetRelative();
		yield return new WaitForSeconds(0.1f);
		lockImgTF.DOScaleY(0.5f, 0.1f);
		yield return new WaitForSeconds(0.1f);
		lockImgTF.DOScaleY(1.5f, 0.15f);
		yield return new WaitForSeconds(0.15f);
		lockImgTF.DOLocalMoveY(10f, 0.05f).SetRelative();
		yield return new WaitForSeconds(0.05f);
		AudioManager.GetInstance().PlaySound("Audio/E102");
		Libra.Unity.UI.PNGs.SetImage(lockImgTF.GetComponent<UnityEngine.UI.Image>(), "lock2", true);
		// Setting the parent keeps the world position, so localPosition is set right after to pin
		// the effect at a fixed offset on the lock.
		lockImgEffect.transform.parent = lockImgTF;
		lockImgEffect.transform.localPosition = new Vector3(-10f, 11f, 0f);
		lockImgEffect.SetActive(true);
		lockImgTF.DOScaleY(1.15f, 0.15f);
		yield return new WaitForSeconds(0.15f);
		// The fade and the drop run for 0.5 s without a wait, so the callback below fires while
		// they are still playing.
		lockImgTF.GetComponent<UnityEngine.UI.Image>().DOFade(0f, 0.5f);
		lockImgTF.DOLocalMoveY(-10f, 0.5f).SetRelative();
		if (onOpenRegionCallBack != null)
		{
			onOpenRegionCallBack();
		}
	}

	public void UnlockRegionColor(int index)
	{
	}

	private void SetUnLockObj(GameObject obj)
	{
		Material[] materials = obj.GetComponent<Renderer>().materials;
		foreach (Material material in materials)
		{
			material.SetColor("_TintColor", new Color(1f, 1f, 1f));
		}
	}
}
