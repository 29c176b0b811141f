/*
 * Keeps a UI label over a world-space target and hides it while scene geometry blocks the view.
 * Each frame it raycasts from the main camera to the target against the BuildingLabelMask layer.
 * When the ray hits, the label is deactivated or told to fade out; otherwise it is shown or faded
 * in and moved to the target's screen point plus deltaXY.
 */
using UnityEngine;

namespace Libra.Unity.UI
{
	public class WorldToScreenScript : BaseUGUI {
		public Transform target;
		[SerializeField]
		private GameObject content;

		public Vector2 deltaXY;

		private int m_Mask;

		private Animator m_Animator;

		[SerializeField]
		private string m_FadeInTriggerName = "FadeIn";
		[SerializeField]
		private string m_FadeOutTriggerName = "FadeOut";
		[SerializeField]
		private string m_FadeInStateName = "FadeInIdle";
		[SerializeField]
		private string m_FadeOutStateName = "FadeOutIdle";

		// Use this for initialization
		private void Awake () {
			m_Mask = LayerMask.GetMask("BuildingLabelMask");
			m_Animator = content.GetComponent<Animator>();
		}
		
		// Update is called once per frame
		private void Update () {
			if (target != null) {
				Vector3 viewport_pos_before = Camera.main.transform.position;
				Vector3 target_pos = target.position;

				Vector3 dir = (target.position - Camera.main.transform.position);
				Vector3 norDir = dir.normalized;
				float distanceCamera2Target = Vector3.Distance(viewport_pos_before, target_pos);
				
				Debug.DrawRay(viewport_pos_before, norDir * distanceCamera2Target, Color.red);
				RaycastHit hitInfo;
				// The ray length is the camera-to-target distance, so only mask objects between
				// them count, not ones behind the target.
				if (Physics.Raycast(viewport_pos_before, norDir, out hitInfo, distanceCamera2Target, m_Mask)) {
					if (m_Animator == null) {
						content.SetActive(false);
					} else {
						AnimatorStateInfo stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
						// The trigger fires only from the fully faded-in idle state, so it is not
						// set again every frame while the fade plays.
						if (stateInfo.IsName(m_FadeInStateName)) {
							m_Animator.SetTrigger(m_FadeOutTriggerName);
						}
					}
				} else {
					Vector3 pos = Camera.main.WorldToScreenPoint(target.position);
					if (m_Animator == null) {
						content.SetActive(true);
					} else {
						AnimatorStateInfo stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
						if (stateInfo.IsName(m_FadeOutStateName)) {
							m_Animator.SetTrigger(m_FadeInTriggerName);
						}
					}

					// Screen pixels are divided by the root scale to give canvas units; example:
					// screen x 800 with root scale 0.5 gives 1600, plus deltaXY.x.
					rectTransform.anchoredPosition = new Vector2(pos.x / transform.root.localScale.x, pos.y / transform.root.localScale.y) + deltaXY;
				}
			}
		}
	}
}
