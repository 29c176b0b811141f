/*
 * Moves a projectile in an arc toward a target point and reports the hit when it arrives. Start
 * records the straight-line distance and launches the Shoot coroutine. Each frame, the coroutine
 * aims at the target and pitches the projectile upward. The pitch shrinks as the remaining
 * distance shrinks. On arrival it calls the hit interface set by SetHitInterface with otr, times,
 * index and ar, then destroys the projectile.
 */
using System.Collections;
using System.Collections.Generic;
using legend.battle.logic;
using legend.sound;
using UnityEngine;
using legend.utils;
using g.txt;

public class CurveShoot : MonoBehaviour
{
        public float speed = 10f;
        [HideInInspector]
        public Vector3 target;

        float distanceToTarget;
        [HideInInspector]
        public bool reachPos = false;
        bool move = true;

        public OneTimeResult otr = null;

        public float angelmodu = 30;
        public Vector3 bornPos = Vector3.zero;

        public int index = 0;
        public int times = 0;

        public ActionResult ar = null;

        private IHitProcess hitProcess = null;

        public void SetHitInterface(IHitProcess iHP)
        {
                hitProcess = iHP;
        }

        void Start()
        {
                // Calculate the distance to the target
                distanceToTarget = Vector3.Distance(transform.position, target);
                // Only a non-zero x component applies the spawn offset. The recorded distance is
                // measured before the offset is applied.
                if (bornPos.x != 0)
                {
                        transform.position += bornPos;
                }
                StartCoroutine(Shoot());
        }

        IEnumerator Shoot()
        {
                while (move)
                {
                        // With no ActionResult, the loop exits and no hit is reported.
                        if (ar == null)
                        {
                                break;
                        }
                        // reachPos is set during one frame and acted on in the next loop pass.
                        if (reachPos)
                        {
                                if (hitProcess != null)
                                {
                                        hitProcess.OnHitProcessRange(otr, times, index, ar);
                                }
                                GameObject.Destroy(gameObject);
                                break;
                        }
                        else
                        {
                                Vector3 targetPos;


                                targetPos = target;
                                transform.LookAt(target);

                                // The remaining fraction of the distance, capped at 1, scales
                                // angelmodu. For example, a start distance of 10 and a remaining
                                // distance of 5 give 0.5 × 30 = 15 degrees.
                                float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPos) / distanceToTarget) * angelmodu;

                                // A negative x rotation tilts the forward direction upward, which
                                // makes the path arc. The tilt is limited to 42 degrees either
                                // way.
                                transform.rotation *= Quaternion.Euler(Mathf.Clamp(-angle, -42, 42), 0, 0);

                                float currentDist = Vector3.Distance(transform.position, target);
                                if (currentDist < 0.5f)
                                {
                                        reachPos = true;
                                }
                                   // The step is capped at the remaining distance, so the
                                   // projectile never passes the target.
                                   transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));

                                yield return 0;
                        }
                }
         }
}
