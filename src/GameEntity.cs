using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Wraps one scene object and its Animator. Most methods assume SetObject has been called first;
/// only Show, Hide, RotateLerp and the guarded animator checks tolerate a missing object.
/// </summary>
public class GameEntity
{
    private const int MIN_PERCENT_DELTA = 2;    //动作比例调整最小误差
    private const int MAX_PERCENT_DELTA = 8;    //动作比例调整的最大误差

    protected GameObject entityObject;      //实体对象
    protected Transform entityTransform;    //实体transform
    protected Animation animation;          //动画组件
    /// <summary>
    /// RotateTo only stores this target. The transform turns toward it only while RotateLerp is
    /// called each frame.
    /// </summary>
    protected Quaternion targetRotation = Quaternion.identity;  //预旋转角度
    protected Dictionary<int, int> dic_anim_percent = new Dictionary<int, int>();   //动画比例记录 
    public string Name { get; set; }
    /// <summary>
    /// 获取实体
    /// </summary>
    /// <returns></returns>
    public GameObject GetObject()
    {
        return entityObject;
    }
    /// <summary>
    /// 获取transform组建
    /// </summary>
    /// <returns></returns>
    public Transform GetTransform()
    {
        return entityTransform;
    }
    /// <summary>
    /// 获取实体坐标位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPosition()
    {
        return entityTransform.position;
    }
    /// <summary>
    /// 获取实体旋转角度
    /// </summary>
    /// <returns></returns>
    public Quaternion GetRotation()
    {
        return entityTransform.rotation;
    }
    /// <summary>
    /// 设置实体坐标
    /// </summary>
    /// <param name="_vec"></param>
    public void SetPosition(Vector3 _vec)
    {
        entityObject.transform.position = _vec;
    }
    /// <summary>
    /// 设置模型
    /// </summary>
    /// <param name="obj"></param>
    public virtual void SetObject(GameObject obj)
    {
        entityObject = obj;
        entityTransform = obj.transform;
    }
    /// <summary>
    /// 设置旋转角度
    /// </summary>
    /// <param name="rotation"></param>
    public void RotateTo(Quaternion rotation)
    {
        targetRotation = rotation;
    }
    /// <summary>
    /// 转向某个角度
    /// </summary>
    /// <param name="x">x坐标</param>
    /// <param name="y">y坐标</param>
    /// <param name="z">z坐标</param>
    public void RotateTo(float x, float y, float z)
    {
        Vector3 targetPos = new Vector3(x, y, z);
        Vector3 _dir = targetPos - GetPosition();
        // If the point equals the current position, the direction is zero and LookRotation returns
        // identity rather than a meaningful facing.
        RotateTo(Quaternion.LookRotation(_dir));
    }
    /// <summary>
    /// 转向某个坐标点
    /// </summary>
    /// <param name="targetPos"></param>
    public void RotateTo(Vector3 targetPos)
    {
        Vector3 _dir = targetPos - GetPosition();
        RotateTo(Quaternion.LookRotation(_dir));
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        if (entityObject != null)
        {
            entityObject.SetActive(true);
        }
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        if (entityObject != null)
        {
            entityObject.SetActive(false);
        }
    }
    /// <summary>
    /// 将动作的播放比例记录到动作播放池中
    /// </summary>
    /// <param name="_percent"></param>
    private void AddPercent(int _percent)
    {
        if (dic_anim_percent != null && !dic_anim_percent.ContainsKey(_percent))
        {
            dic_anim_percent.Add(_percent, 0);
        }
    }
    /// <summary>
    /// 将比例从字典中移除
    /// </summary>
    /// <param name="_percent">比例</param>
    private void RemovePercent(int _percent)
    {
        if (dic_anim_percent != null && dic_anim_percent.ContainsKey(_percent))
        {
            dic_anim_percent.Remove(_percent);
        }
    }
    /// <summary>
    /// 清空比例字典
    /// </summary>
    public void RemoveAnimCnt()
    {
        if (dic_anim_percent != null)
            dic_anim_percent.Clear();
    }
    /// <summary>
    /// 进行旋转的插值，从当前朝向逐渐转到目标朝向
    /// </summary>
    public void RotateLerp()
    {
        if (entityTransform != null)
        {
            // Lerp factor is deltaTime * 10, so at 60 fps each frame closes about 1/6 of the
            // remaining angle. Above 10 fps-equivalent steps (deltaTime >= 0.1) it snaps straight
            // to the target.
            entityTransform.rotation = Quaternion.Lerp(entityTransform.rotation, targetRotation, Time.deltaTime * 10);
        }
    }
    #region 为动作状态机添加用的函数
    /// <summary>
    /// 设置动画参数
    /// </summary>
    /// <param name="parameterName"></param>
    /// <param name="param"></param>
    public void SetAnimatorParameter(string parameterName, bool param)
    {
        m_Animator.SetBool(parameterName, param);
    }
    /// <summary>
    /// 新版播放动画
    /// </summary>
    /// <param name="name"></param>
    /// <param name="speed"></param>
    public void PlayAnimator(string name, float speed)
    {
        if (!HasAnimator(name))
        {
            return;
        }
        m_Animator.speed = speed;
        m_Animator.CrossFade(name, 0.1f);
    }
    /// <summary>
    /// 播放动作
    /// </summary>
    /// <param name="name"></param>
    public void PlayAnimator(string name)
    {
        PlayAnimator(name, 1);
    }
    /// <summary>
    /// 播放延迟
    /// </summary>
    /// <param name="name">动作名称</param>
    /// <param name="delaytime">延期时间</param>
    public IEnumerator PlayAnimatorDelay(string name, float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        m_Animator.Play(name, 0, 0);
    }
    /// <summary>
    /// 从头播放动画
    /// </summary>
    /// <param name="name"></param>
    /// <param name="mode"></param>
    public void PlayAnimatorFromStart(string name, WrapMode mode, float speed)
    {
        if (entityObject == null)
            return;

        m_Animator.Play(name, 0, 0);
    }


    /// <summary>
    /// 是否有某个动作
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool HasAnimator(string name)
    {
        if (entityObject == null)
            return false;
        // Only layer 0 is checked. GetComponent<Animator> is dereferenced directly, so an object
        // without an Animator throws here.
        if (!entityObject.GetComponent<Animator>().HasState(0, Animator.StringToHash(name)))
            return false;
        return true;
    }
    /// <summary>
    /// 是否正在播放动作
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool IsPlayOn(string name, float time)
    {
        AnimatorStateInfo state = GetAnimatorState(0);
        // normalizedTime counts whole loops, so a looping state passes 1.0 after its first cycle.
        return state.IsName(name) && GetAnimatorState(0).normalizedTime > time;
    }
    /// <summary>
    /// 是否正在播放动作
    /// </summary>
    /// <param name="name"></param> 
    /// <returns></returns>
    public bool IsPlayOn(string name)
    {
        if (entityTransform == null)
        {
            // With no transform this reports true, so callers waiting for a state to play will not
            // block on an empty entity.
            return true;
        }
        AnimatorStateInfo state = GetAnimatorState(0);
        return state.IsName(name);
    }
    public AnimatorStateInfo GetAnimatorState(int layer)
    {
        return m_Animator.GetCurrentAnimatorStateInfo(layer);
    }
    /// <summary>
    /// 暂停动画播放
    /// </summary>
    public void StopAnimation()
    {
        // Speed is set near zero rather than exactly 0. RecoverAnimation always restores 1, not
        // any earlier custom speed.
        m_Animator.speed = 0.000001f;
    }
    /// <summary>
    /// 恢复动画的播放
    /// </summary>
    public void RecoverAnimation()
    {
        m_Animator.speed = 1;
    }
    /// <summary>
    /// 动作状态机控件字段
    /// </summary>
    private Animator m_Animator { get { return entityObject.GetComponent<Animator>(); } }
    #endregion
}
