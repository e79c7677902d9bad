/*
 * Picks one account handler in Init, in a fixed order: the third-party platform handler first,
 * then the fast-login handler when that switch is on, otherwise the default handler. It then
 * initializes the chosen singleton and exposes it through AccountLogic.
 */
using UnityEngine;

public class AccountMgr : Singleton<AccountMgr>
{
    /// <summary>
    /// 账号逻辑处理接口类
    /// </summary>
    private IAccount accountObj = null;

    public IAccount AccountLogic { get { return accountObj; } }

    public void Init()
    {
        if (Singleton<ThirdPlatformMgr>.Instance.IsThirdPlatform())
        {
            accountObj = Singleton<Account_ThirdPlatform>.Instance;
        }
        else if (Singleton<VersionMgr>.Instance.fastLogin)
        {
            accountObj = Singleton<Account_FastLogin>.Instance;
        }
        else
        {
            accountObj = Singleton<Account_MJ>.Instance;
        }

        // Clear depends on this choice, so before Init it does nothing.
        accountObj.Init();
    }

    public void Clear()
    {
        if (accountObj != null)
        {
            accountObj.Clear();
        }
    }
}
