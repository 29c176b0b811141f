/// <summary>
/// Names the numeric result codes of the platform: 0 for plain success, 20012 for success that
/// should use the locally stored account, and 20000 through 20011 for distinct failures. The
/// constants are short, so they compare directly with int codes such as FrResult's.
/// </summary>
public class PlatformErrorCode{
    public const short SUCC = 0;
    public const short SUCC_AND_USE_LOCAL = 20012;//成功 需要使用本地存储的账号信息
    public const short DEVICE_ACCOUNT_NOT_EXIST = 20000;//设备账号不存在,注册后重试
    public const short ACCOUNT_PWD_ERROR = 20001;//账户不存在或密码错误
    public const short DB_ERROR = 20002;//DB错误
    public const short ACCOUNT_NAME_EXIST = 20003;//账户名以存在
    public const short ACCOUNT_EMAIL_EXIST = 20004;//账户邮箱已存在
    public const short ACCOUNT_BINDED = 20005;//账户已邦定
    public const short SERVER_PARAM_ERROR = 20006;//服务器通讯参数错误
    public const short ACCOUNT_NOT_EXIST = 20007;//账户不存在
    public const short PLATFORM_NOT_DEFINE = 20008;//平台未定义
    public const short PLATFORM_NOT_IMPL = 20009;//平台未实现
    public const short GAME_NOT_DEFINE = 20010;//游戏未定义
    public const short OTHER_VERIFY_ERROR = 20011;//三方账号验证失败
}
