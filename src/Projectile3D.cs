/*
 * Moves a projectile in a straight line along the direction from initPos to targetPos and reports
 * the hit through an IHitProcess. Start runs as a coroutine: it moves the object each frame, then
 * checks whether the target lies less than one local unit ahead. Callers must set the hidden
 * fields and the handler before Start runs, because it reads them once.
 */
using UnityEngine;
using System.Collections;
using legend.battle.logic;

public class Projectile3D : MonoBehaviour
{
    [HideInInspector]
    public Vector3 targetPos;
    [HideInInspector]
    public Vector3 initPos;
    [HideInInspector]
    public Vector3 lookPos;
    public bool reachPos = false;
    public float speed = 50;
    public bool isCross = false;
    public bool isOnTheGround = false;//是否落在地面
    [HideInInspector]
    public OneTimeResult otr;
    [HideInInspector]
    public ActionResult ar;
    [HideInInspector]
    public int index = 0;
    [HideInInspector]
    public int times = 0;

    /// <summary>
    /// Optional. When null, reaching the target only stops or destroys the projectile.
    /// </summary>
    IHitProcess hitProcess = null;
    public string soundname = string.Empty;


    public void SetHitInterface(IHitProcess iHP)
    {
        hitProcess = iHP;
    }
    public IEnumerator Start()
    {
        if (soundname != string.Empty)
        {
            AudioManager.GetInstance().PlaySoundLoop("Audio/" + soundname);
        }
        transform.GetChild(0).LookAt(lookPos);
        Vector3 dir = targetPos - initPos;
        float distance = dir.magnitude;
        dir = dir.normalized;
        // Scales the configured speed to 80%, so the default of 50 becomes 40 units per second.
        speed = speed * 0.8f;
        while (true)
        {
            // A piercing shot fires the handler once, when it first passes the target, and keeps
            // flying. This branch never leaves the loop.
            if (isCross == true)//带有穿透性的子弹
            {
                transform.Translate(dir * speed * Time.deltaTime, Space.World);
                yield return 0;
                if (reachPos == false)
                {
                    Vector3 pos = transform.InverseTransformPoint(targetPos);
                    if (pos.z < 1 && reachPos == false)
                    {
                        if (hitProcess != null)
                        {
                            hitProcess.OnHitProcessRange(otr, times, index, ar);
                        }
                        reachPos = true;
                    }
                }
            }
            else
            {
                // Destroy takes effect at the end of the frame, so the handler call and sound stop
                // below still run.
                if (reachPos == true)
                {
                    Destroy(gameObject);

                    if (hitProcess != null)
                    {
                        hitProcess.OnHitProcessRange(otr, times, index, ar);
                    }
                    if (soundname != string.Empty)
                    {
                        AudioManager.GetInstance().StopSound(soundname);
                    }
                    break;
                }
                if (reachPos == false)
                {
                    transform.Translate(dir * speed * Time.deltaTime, Space.World);
                    yield return 0;
                    Vector3 pos = transform.InverseTransformPoint(targetPos);
                    // Arrival is detected after the frame's move. The next loop pass, in the same
                    // frame, takes the reachPos branch.
                    if (pos.z < 1 && reachPos == false)
                    {
                        reachPos = true;
                    }
                }
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
