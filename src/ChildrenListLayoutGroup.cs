/*
 * Builds and animates a vertical accordion inside a UI content RectTransform. Parent rows are
 * stacked from the top, and one parent at a time can be expanded with child rows under it, using
 * DOTween for moves and scale pops. Callers add every parent with AddParent, call InitChildList
 * once, set ClickedParentIndex, add children with AddChildren and finish with AddChildrenOver;
 * RemoveChild later collapses that same parent. The expand animation stores parentDeltaY and
 * parentNextBrotherDeltaY, which the collapse reads back to return every row to its former place.
 * Rows sit in the hierarchy as each parent followed by its children, and the sibling index
 * arithmetic depends on that order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

[ExecuteInEditMode]
public class ChildrenListLayoutGroup : MonoBehaviour
{
	#region Static Variables
	
	#endregion

	#region Configure Variables
	[SerializeField]
	public RectOffset padding;//边距	
	[SerializeField]
	public Vector2 childrenCellSize;//childrenCellSize
	[SerializeField]
	public float childrenSpacing;//childrenSpacing
	[SerializeField]
	public Vector2 parentCellSize;//parentCellSize
	[SerializeField]
	public float parentSpacing;//parentSpacing
	
	/// <summary>
	/// Gap between a parent and its first child, and again after its last child; GetNeedSizeDeltaY
	/// counts it twice per non-empty group.
	/// </summary>
	public float childrenAndParentSpacing;//child和parent的距离
	
	/// <summary>
	/// True while an expand or collapse coroutine runs, and cleared at the end of each.
	/// </summary>
	public bool isAnimationing;
	#endregion
	
	#region Instance Variables
	protected int parentCount;
	
	protected float clickedParentMoveUpSpeed;//速度
	protected float parentNextBrotherMoveSpeed;//速度
	
	protected RectTransform scrollRTF;
	protected RectTransform contentRTF;
	
	/// <summary>
	/// parentList[i] and childList[i] share the index i, so the children of parent i live in
	/// childList[i].
	/// </summary>
	protected List<GameObject> parentList = new List<GameObject>();
	protected List<List<GameObject>> childList = new List<List<GameObject>>();
	
	protected bool isAlreadyCheckNextItemDown;
	protected bool isAlreadyCheckNextItemUp;
	
	/// <summary>
	/// Set by AddChildren and cleared when RemoveChild2 finishes.
	/// </summary>
	public bool isOpen;
	/// <summary>
	/// Distance the content moved so the clicked parent reaches its target; ClickedParentAnimation
	/// writes it and RemoveChild2 reverses it.
	/// </summary>
	protected float parentDeltaY;
	/// <summary>
	/// Extra push given to the rows after the expanded group; TryNextParentDown writes it and
	/// TryNextParentUp moves the rows back by it.
	/// </summary>
	protected float parentNextBrotherDeltaY;
	/// <summary>
	/// Held true while those rows tween back up; RemoveChild2 waits on it before moving the
	/// content.
	/// </summary>
	protected bool isNextParentBacking;
	
	/// <summary>
	/// Floor for the content height returned by GetNeedSizeDeltaY.
	/// </summary>
	public float minSizeY;
	protected int clickedParentIndex;
	
	public int ParentCount {
		get {
			return parentCount;
		}
		set {
			parentCount = value;
		}
	}
	
	public int ClickedParentIndex {
		get {
			return clickedParentIndex;
		}
		set {
			clickedParentIndex = value;
		}
	}
	#endregion

	#region MonoBehaviour CallBacks
	/// <summary>
	/// Throws if i is out of range, including before InitChildList has built the lists.
	/// </summary>
	public int GetChildListCout(int i)
	{
		return childList[i].Count;
	}


	protected void Awake()
	{
		// Stays -1 until a caller picks a parent; AddChildren and both animations index lists with
		// it, so a valid index must be set first and left alone while isAnimationing is true.
		ClickedParentIndex = -1;
		parentCount = 0;
		isAnimationing = false;
		isOpen = false;
	}
	
	// Use this for initialization
	protected void Start()
	{
		// Both speeds cover one parent row plus its spacing in a fixed time: 0.15 s for the
		// content lift and 1/6 s for pushing later rows. With a row height of 100 and spacing of
		// 20 they come to 800 and 720 units per second, and each tween lasts its distance divided
		// by the matching speed.
		clickedParentMoveUpSpeed = (parentCellSize.y + parentSpacing) / 0.15f;
		parentNextBrotherMoveSpeed = (parentCellSize.y + parentSpacing) / (float)(1.0 / 6);
		
		// The grandparent's height is used as the visible area when placing the clicked parent.
		scrollRTF = transform.parent.parent as RectTransform;
		contentRTF = transform as RectTransform;
	}
	
	// Update is called once per frame
	protected void Update()
	{
	}

	#endregion

	#region CallBacks
	#endregion

	#region Public methods

	/// <summary>
	/// Must run after every AddParent, since it adds one list per current parent; calling it again
	/// appends further empty lists.
	/// </summary>
	public void InitChildList()
	{
		for (int i = 0; i < parentCount; i++) {
			childList.Add(new List<GameObject>());
		}
		ModifySmoothMateril();
	}
	
	/// <summary>
	/// Each non-empty group swaps one parent gap for two parent-to-child gaps, and a group of n
	/// children adds n-1 child gaps. E.g. padding 10+10 and three parents 100 high with spacing 20
	/// give 20+300+40 = 360; if parent 0 holds two 80-high children with spacing 10 and a
	/// parent-child gap of 15, the height is 20+300+20+30+160+10 = 540. Results below minSizeY are
	/// raised to it.
	/// </summary>
	public float GetNeedSizeDeltaY()
	{
		float sizeY;
		int dontEmptyCount = GetDontEmptyListNum();
		// Passing parentCount sums the children of every parent.
		int childrenCount = GetBeforClickedIndexChildListCout(parentCount);
		sizeY = padding.top + padding.bottom + parentCellSize.y * parentCount + parentSpacing * (parentCount - 1 - dontEmptyCount) +
					childrenAndParentSpacing * 2 * dontEmptyCount + childrenCellSize.y * childrenCount + childrenSpacing * (childrenCount - dontEmptyCount);
		// Expanding the last parent adds a fixed 500 units of height.
		if (clickedParentIndex == parentCount - 1 && childrenCount != 0) {
			sizeY += 500f;
		}

		if (sizeY < minSizeY) {
			sizeY = minSizeY;
		}
		return sizeY;
	}
	
	protected int GetDontEmptyListNum()
	{
		int dontEmptyCount = 0;
		for (int i = 0; i < childList.Count; i++) {
			if (childList[i].Count > 0) {
				dontEmptyCount ++;
			}
		}
		return dontEmptyCount;
	}
	
	/// <summary>
	/// Places the next parent by its index from the top edge, with top-center anchors so y is
	/// negative going down. E.g. top padding 10, height 100, spacing 20: the third parent (index 2)
	/// gets y = -(10 + 240 + 50) = -300.
	/// </summary>
	public void AddParent(GameObject parentObj)
	{
		parentObj.transform.SetParent(transform);
		parentObj.transform.SetSiblingIndex(parentCount);
		
		RectTransform rtf = parentObj.transform as RectTransform;
		
		rtf.anchorMax = new Vector2(0.5f, 1f);
		rtf.anchorMin = new Vector2(0.5f, 1f);
		
		float posY = padding.top + parentCount * (parentCellSize.y + parentSpacing) + parentCellSize.y / 2;
		rtf.anchoredPosition = new Vector2(0, -posY);
		rtf.sizeDelta = parentCellSize; 
		parentCount += 1;
		
		parentList.Add(parentObj);

		
	}
	
	/// <summary>
	/// Sets the flush flag on an IconSmoothMaskFlushScript found on this object or an ancestor;
	/// nothing happens when none is found.
	/// </summary>
	protected void ModifySmoothMateril()
	{
		IconSmoothMaskFlushScript isFlush = GetComponentInParent<IconSmoothMaskFlushScript>();
		if (isFlush != null) {
			isFlush.needToFlushSmoothMask = true;
		}
	}
	
	/// <summary>
	/// The sibling index puts the child right after the clicked parent's existing children: parent
	/// index plus one, plus all children of earlier parents, plus this parent's current count. E.g.
	/// parent 2, with one child under parent 0 and two already under parent 2, gives 2+1+1+2 = 6.
	/// </summary>
	public void AddChildren(GameObject childObj)
	{
		isOpen = true;
		childObj.transform.SetParent(transform);
		childObj.transform.SetSiblingIndex(clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex)
		                                   + childList[clickedParentIndex].Count);

		RectTransform rtf = childObj.transform as RectTransform;
		
		rtf.anchorMax = new Vector2(0.5f, 1f);
		rtf.anchorMin = new Vector2(0.5f, 1f);
		
		rtf.sizeDelta = childrenCellSize; 
		
		RectTransform prtf = parentList[clickedParentIndex].transform as RectTransform;
		// Measures down from the parent's bottom edge: one parent-child gap, one cell plus spacing
		// per earlier child, then half a cell to reach the child's center.
		float posY = prtf.anchoredPosition.y - prtf.sizeDelta.y / 2 - (childrenAndParentSpacing + childList[clickedParentIndex].Count *
																	   (childrenSpacing + childrenCellSize.y) + childrenCellSize.y / 2) ;
		rtf.anchoredPosition = new Vector2(0, posY);
		// Starts invisible; ClickedParentAnimation scales each child up in turn.
		rtf.transform.localScale = new Vector3(0, 0, 0);
		
		childList[clickedParentIndex].Add(childObj);
	}
	
	
	/// <summary>
	/// Call once after the last AddChildren for the clicked parent. It resets the one-shot push
	/// check, grows the content to fit and starts the expand animation.
	/// </summary>
	public void AddChildrenOver()
	{
		isAlreadyCheckNextItemDown = false;
		float posY;
		// Shifting down by half the height change keeps the top edge fixed for a centered pivot,
		// which the half-size terms in the animations also assume.
		posY = (transform as RectTransform).anchoredPosition.y - (GetNeedSizeDeltaY() - (transform as RectTransform).sizeDelta.y) / 2;
		(transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, GetNeedSizeDeltaY());
		(transform as RectTransform).anchoredPosition = new Vector2((transform as RectTransform).anchoredPosition.x, posY);
		
		StartCoroutine(ClickedParentAnimation());
	}
	
	protected IEnumerator ClickedParentAnimation()
	{
		isAnimationing = true;
		
		parentNextBrotherDeltaY = 0;
		// The target offset is half of the scroll height left after one parent row; the parent's
		// current offset combines its own y, half the content height and the content position. A
		// positive value lifts the content.
		parentDeltaY = 0.5f * (scrollRTF.sizeDelta.y - parentCellSize.y) - ((parentList[clickedParentIndex].transform as RectTransform).anchoredPosition.y + 
		                                                                    0.5f * contentRTF.sizeDelta.y + contentRTF.anchoredPosition.y );
		
		transform.DOLocalMoveY(contentRTF.anchoredPosition.y + parentDeltaY,
		                       Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
		// Index of the first sibling after the clicked group. E.g. clicked parent 1, none under
		// parent 0 and three under parent 1: 1+1+3 = 5, so siblings 0 to 4 rise with the content
		// and those from 5 on are moved.
		int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
		for (int i = 0; i < transform.childCount; i++) {
			if (i >= dontMoveCount) {
				RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
				// Moving these by the opposite of parentDeltaY keeps them still on screen while
				// the content rises; adding half the content height turns the top-anchored
				// position into the local position the tween uses.
				tempRTF.DOLocalMoveY(tempRTF.anchoredPosition.y - parentDeltaY + (transform as RectTransform).sizeDelta.y / 2, 
				                     Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
			}
		}
		// The wait matches the lift, e.g. 240 units at 800 units per second take 0.3 s.
		yield return new WaitForSeconds(Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
		ModifyZoomInMaterial(parentList[clickedParentIndex]);
		//上移完毕，parent开始放大
		(parentList[clickedParentIndex].transform).DOScale(1.3f, 1f / 12);
		//children按次序放大
		for (int i = 0; i < childList[clickedParentIndex].Count; i++) {
			childList[clickedParentIndex][i].transform.DOScale(1.1f, 1f / 12);
			// The later rows are pushed at most once per expansion; TryNextParentDown sets the
			// flag that ends further checks.
			if (!isAlreadyCheckNextItemDown) {
				TryNextParentDown(childList[clickedParentIndex][i], parentDeltaY);
			}
			yield return new WaitForSeconds(1f / 12);
			// The parent shrinks back to normal once the first child has popped.
			if (i == 0) {
				(parentList[clickedParentIndex].transform).DOScale(1f, 0.05f).OnComplete(() => {
					ModifyZoomOutMaterial(parentList[clickedParentIndex]);
				});
			}
			childList[clickedParentIndex][i].transform.DOScale(1,  0.05f);
		}
		isAnimationing = false;
		ModifySmoothMateril();
	}
	
	/// <summary>
	/// Pushes the rows after the clicked group down when the given child reaches the next parent,
	/// or at once when the group has a single child. The last parent has nothing below it, so it
	/// returns.
	/// </summary>
	void TryNextParentDown(GameObject obj, float pDeltaY)
	{
		if (clickedParentIndex == parentList.Count - 1) {
			return;
		}
		
		float subY = obj.GetComponent<RectTransform>().anchoredPosition.y
			- parentList[clickedParentIndex + 1].GetComponent<RectTransform>().anchoredPosition.y;
		
		// The child sits less than one parent height above the next parent's center, so the two
		// would overlap.
		if (subY < parentCellSize.y) {
			isAlreadyCheckNextItemDown = true;
			
			// Group height minus the one parent gap it replaces, less the pDeltaY already applied.
			// E.g. three 80-high children, spacing 10, parent-child gap 15, parent spacing 20:
			// 240+20+30-20 = 270; with pDeltaY 100 the push is 170.
			float deltaY = childList[clickedParentIndex].Count * childrenCellSize.y + (childList[clickedParentIndex].Count - 1)*
				childrenSpacing + childrenAndParentSpacing * 2 - parentSpacing;
			deltaY -= pDeltaY;
			// Stored so the collapse returns the rows exactly: with pDeltaY 100, 170 is stored and
			// RemoveChild2 restores the other 100; with pDeltaY -100 the push is 370, the full 270
			// is stored and RemoveChild2 adds nothing, so the net shift ends at zero in both
			// cases.
			if (pDeltaY >= 0) {
				parentNextBrotherDeltaY = deltaY;
			} else {
				parentNextBrotherDeltaY = deltaY + pDeltaY;
			}
			int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
			for (int i = 0; i < transform.childCount; i++) {
				if (i >= dontMoveCount) {
					RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
					float posY = tempRTF.anchoredPosition.y - deltaY;
					tempRTF.DOLocalMoveY(posY + (transform as RectTransform).sizeDelta.y / 2, 
					                     Mathf.Abs(deltaY / parentNextBrotherMoveSpeed));
				}
			}
		} else {
			// With a single child this is the only check, so the push happens whether or not the
			// rows overlap.
			if (childList[clickedParentIndex].Count == 1) {
				isAlreadyCheckNextItemDown = true;
				
				float deltaY = childList[clickedParentIndex].Count * childrenCellSize.y + (childList[clickedParentIndex].Count - 1)*
					childrenSpacing + childrenAndParentSpacing * 2 - parentSpacing;
				deltaY -= pDeltaY;
				if (pDeltaY >= 0) {
					parentNextBrotherDeltaY = deltaY;
				} else {
					parentNextBrotherDeltaY = deltaY + pDeltaY;
				}
				int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
				for (int i = 0; i < transform.childCount; i++) {
					if (i >= dontMoveCount) {
						RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
						float posY = tempRTF.anchoredPosition.y - deltaY;
						tempRTF.DOLocalMoveY(posY + (transform as RectTransform).sizeDelta.y / 2, 
						                     Mathf.Abs(deltaY / parentNextBrotherMoveSpeed));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// During collapse, once the given child lies outside the band above the next parent, or the
	/// group has a single child, this moves the later rows back up by parentNextBrotherDeltaY. It
	/// keeps isNextParentBacking true until a tween completes.
	/// </summary>
	void TryNextParentUp(GameObject obj)
	{
		if (clickedParentIndex == parentList.Count - 1) {
			return;
		}
		float subY = obj.GetComponent<RectTransform>().anchoredPosition.y
			- parentList[clickedParentIndex + 1].GetComponent<RectTransform>().anchoredPosition.y;
		
		if (subY > parentCellSize.y || subY < 0) {
			isAlreadyCheckNextItemUp = true;
			isNextParentBacking = true;
			int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
			for (int i = 0; i < transform.childCount; i++) {
				if (i >= dontMoveCount) {
					RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
					float posY = tempRTF.anchoredPosition.y + parentNextBrotherDeltaY;
					tempRTF.DOLocalMoveY(posY + (transform as RectTransform).sizeDelta.y / 2, 
					                     Mathf.Abs(parentNextBrotherDeltaY / parentNextBrotherMoveSpeed)).OnComplete(() => {
						isNextParentBacking = false;
					});
				}
			}
		} else {
			if (childList[clickedParentIndex].Count == 1) {
				isAlreadyCheckNextItemUp = true;
				isNextParentBacking = true;
				int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
				for (int i = 0; i < transform.childCount; i++) {
					if (i >= dontMoveCount) {
						RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
						float posY = tempRTF.anchoredPosition.y + parentNextBrotherDeltaY;
						// The single-child case uses a fixed 0.2 s move that starts after 2/15 s.
						tempRTF.DOLocalMoveY(posY + (transform as RectTransform).sizeDelta.y / 2, 
						                     0.2f).SetDelay(2f / 15).OnComplete(() => {
						                     	isNextParentBacking = false;
						                     });
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clears the material on every Image under the object so each draws with the default UI
	/// material.
	/// </summary>
	protected void ModifyZoomInMaterial(GameObject obj)
	{
		UnityEngine.UI.Image[] allImg = obj.GetComponentsInChildren<UnityEngine.UI.Image>();
		foreach (UnityEngine.UI.Image curImg in allImg) {
			curImg.material = null;
		}
	}
	
	protected void ModifyZoomOutMaterial(GameObject obj)
	{
	}

	/// <summary>
	/// Sums the children of parents with a lower index; childList must hold at least parentCount
	/// lists.
	/// </summary>
	protected int GetBeforClickedIndexChildListCout(int clickedIndex)
	{
		int childrenCount = 0;
		for (int i = 0; i < parentCount; i++) {
			if (i < clickedIndex) {
				childrenCount += childList[i].Count;
			}
		}
		return childrenCount;
	}
	
	public void RemoveChild(int index)
	{
		StartCoroutine(RemoveChild2(index));
	}
	
	/// <summary>
	/// Children pop and shrink from last to first, 0.05 s apart, while the later rows return. The
	/// content then drops by parentDeltaY, the children are destroyed and the content shrinks.
	/// </summary>
	public IEnumerator RemoveChild2(int index)
	{
		isAnimationing = true;
		isAlreadyCheckNextItemUp = false;
		for (int i = childList[clickedParentIndex].Count - 1; i >= 0; i--) {
			
			childList[clickedParentIndex][i].transform.DOScale(1.1f, 0.05f);
			if (i == 0) {
				ModifyZoomInMaterial(parentList[clickedParentIndex]);
				parentList[clickedParentIndex].transform.DOScale(1.3f, 0.05f);
			}
			yield return new WaitForSeconds(0.05f);
			
			if (!isAlreadyCheckNextItemUp) {
				TryNextParentUp(childList[clickedParentIndex][i]);
			}
			if (i == 0) {
				parentList[clickedParentIndex].transform.DOScale(1, 1f / 12);
			}
			childList[clickedParentIndex][i].transform.DOScale(0,  1f / 12);
		}
		// Lets the last shrink tween finish.
		yield return new WaitForSeconds(1f / 12);
		ModifyZoomOutMaterial(parentList[clickedParentIndex]);
		// Waits for TryNextParentUp's tweens so the content does not move while later rows are
		// still travelling.
		while (isNextParentBacking) {
			yield return 0;
		}
		// Undoes the lift from ClickedParentAnimation.
		transform.DOLocalMoveY(contentRTF.anchoredPosition.y - parentDeltaY, 
		                       Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
		// The later rows rise by the same amount so they stay still on screen; for a negative lift
		// the amount stored by TryNextParentDown already covered them.
		if (parentDeltaY > 0) {
			int dontMoveCount = clickedParentIndex + 1 + GetBeforClickedIndexChildListCout(clickedParentIndex + 1);
			for (int i = 0; i < transform.childCount; i++) {
				if (i >= dontMoveCount) {
					RectTransform tempRTF = transform.GetChild(i).transform as RectTransform;
					tempRTF.DOLocalMoveY(tempRTF.anchoredPosition.y + parentDeltaY + (transform as RectTransform).sizeDelta.y / 2, 
					                     Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
				}
			}
		}
		yield return new WaitForSeconds(Mathf.Abs(parentDeltaY / clickedParentMoveUpSpeed));
		
		// Destroy takes effect at frame end, so the list is cleared explicitly for the size
		// calculation below.
		for (int i = 0; i < childList[clickedParentIndex].Count; i++) {
			Destroy(childList[clickedParentIndex][i]);
		}
		childList[clickedParentIndex].Clear();
		
		float posY;
		// Same top-edge-preserving resize as AddChildrenOver, now without this parent's children.
		posY = (transform as RectTransform).anchoredPosition.y  - (GetNeedSizeDeltaY() - (transform as RectTransform).sizeDelta.y) / 2;
		(transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, GetNeedSizeDeltaY());
		(transform as RectTransform).anchoredPosition = new Vector2((transform as RectTransform).anchoredPosition.x, posY);
		
		isAnimationing = false;
		isOpen = false;
		
	}

	

	#endregion

	#region Coroutines
	#endregion

	#region Event Handlers
	#endregion

	#region GameObject State/MonoBehaviour Message Handlers
	#endregion

	#region GameObject Control
	#endregion
}
