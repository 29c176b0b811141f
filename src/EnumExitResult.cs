using System;

/// <summary>
/// 退出游戏状态码与事件编码.
/// </summary>
public class EnumExitResult
{
    /// <summary>
    /// SDKExit.
    /// </summary>
    public const String SDKEXIT = "0";

    /// <summary>
    /// SDKExit_No_Provide.
    /// </summary>
    public const String SDKEXIT_NO_PROVIDE = "1";
}
