/// <summary>
/// Contract for a third-party SDK bridge that covers login, relogin with an int account-switch
/// flag, role creation, game entry, level-up, payment with an order id, exit, statistics, config
/// lookup and local notifications, mostly passed as strings. User-center entries are addressed by
/// an int index, next to a getter that returns their count.
/// </summary>
public interface IThirdPlatform
{
	int processSDKVersionUpdate();

    void processSDKLogin();

    void processSDKReLogin(int isSwitchAccount);

    void processGameRetureLoginScreen();

    void processEnterCreationRole();

    void processEnterGame(string accountMSG);

    void processUserLevelUp(int level);

    int getSDKUserCenterAmount();

    string getSDKUserCenterCententForIndex(int index);

    void processSDKUserCenterForIndex(int index);

    int getIsOpenPlatformScreen(string payMSG);

    void setPlatformPayOrderID(string orderID);

    void processPlatformPay(string payMSG);

	void processExitGame();

	void statisticalInterface(string statisticalMSG);

	string getSDKConfig(string content);

    void pushLocalNotification(string content);

    void BtnEnterGame(string accountMSG);

    void sendFaceBookSelectInfo(string info, int type);
}
