/// <summary>
/// Download states with no None member; WaitDownLoad is zero and the default.
/// </summary>
public enum DownLoadState
{
    WaitDownLoad,
    DownLoading,
    Finish,
    Fail
}
