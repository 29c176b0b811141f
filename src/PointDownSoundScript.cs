/*
 * Plays the assigned UI sound as soon as a pointer presses this element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PointDownSoundScript : MonoBehaviour, IPointerDownHandler {
	public UISoundPlayer soundPlayer;

	public void OnPointerDown(PointerEventData eventData) {
		soundPlayer.PlaySound();
	}
}
