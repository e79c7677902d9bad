using core.ProtoEnum;
using UnityEngine;

/// <summary>
/// Asks the player to rate the game: "good" opens the store page (the App Store one, or the
/// Android link from the comment-URL table); each answer is reported to the server.
/// </summary>
public class AppStoreScoreWindow : BaseWindowWrapper<AppStoreScoreWindow>
{
    /// <summary>The App Store page; this build ships none.</summary>
    public static string APPSTORE_URL = string.Empty;

    private string storeUrl = string.Empty;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Good").onClick, OnGood);
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Bad").onClick, () => Submit(AppStoreScoreType.AppStoreScore_Bad));
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_NoThanks").onClick, () => Submit(AppStoreScoreType.AppStoreScore_NoThanks));
    }

    public void InitAppstore(string _url)
    {
        storeUrl = _url;
    }

    public void InitAndroid(string _url)
    {
        storeUrl = _url;
    }

    private void OnGood()
    {
        if (!string.IsNullOrEmpty(storeUrl))
        {
            Application.OpenURL(storeUrl);
        }
        Submit(AppStoreScoreType.AppStoreScore_Good);
    }

    private void Submit(AppStoreScoreType _type)
    {
        Launch.session.Send(make_C1051_AppStoreScoreSubmit.Make(_type));
        DoClose();
    }
}
