using Libra;
using Libra.Unity;
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity.UI;

/// <summary>
/// <X>
/// 腾讯分区登录界面
/// </X>
/// </summary>
public class UILoginTencent : MonoBehaviour
{
}
