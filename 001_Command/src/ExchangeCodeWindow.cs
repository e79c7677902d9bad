/*
 * Lets the player type a gift code, sends it to the server and shows the server's answer as a
 * fading tip. Each edit to the input field copies its text into cdkey, and the OK button sends
 * that value. The result handler and the return-key close hook are added in OnPreOpen and removed
 * in OnPreClose, so results only reach the window while it is open. A success code also closes the
 * window.
 */
using UnityEngine;
using RenreVio;

public class ExchangeCodeWindow : BaseWindowWrapper<ExchangeCodeWindow>
{
  private UIButton btnOK;
  private UIInputEx exchangeNum;
  /// <summary>
  /// Mirrors the input text on every change; it stays null until the first edit, so pressing OK
  /// before typing is rejected by OnExchange.
  /// </summary>
  private string cdkey;

  protected override void OnPreOpen ()
  {
    base.OnPreOpen ();
    // Paired with the UnregisterHandler call in OnPreClose; the same three arguments must be used
    // in both places, or the handler stays attached after closing.
    Singleton<ProtolHandler>.Instance.RegisterHandler (11, 1, OnExchangeResult, false);
    EventDelegate.Add (Launch.OnClickReturn, DoClose);
  }

  protected override void OnPreClose ()
  {
    base.OnPreClose ();
    Singleton<ProtolHandler>.Instance.UnregisterHandler (11, 1, OnExchangeResult);
    EventDelegate.Remove (Launch.OnClickReturn, DoClose);
  }

  protected override void OnInitUIControlLogic ()
  {
    base.OnInitUIControlLogic ();
    btnOK = uiPrefab.GetChildControl<UIButton> ("Btn_OK");
    exchangeNum = uiPrefab.GetChildControl<UIInputEx> ("Ipt_Input");
    // EventDelegate.Set replaces any delegates already on the list, so reinitialising does not
    // stack duplicate click or change handlers.
    EventDelegate.Set (btnOK.onClick, OnExchange);
    EventDelegate.Set (exchangeNum.onChange, InputExchangeNum);
  }

  private void OnExchange ()
  {
    // Covers both the never-edited (null) and cleared ("") cases; no request is sent.
    if (string.IsNullOrEmpty (cdkey))
    {
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeWhite"));
      return;
    }
    Launch.session.Send (make_C0b01_GiftExchange.Make (cdkey));
  }

  private void InputExchangeNum ()
  {
    cdkey = exchangeNum.value;
  }

  private void OnExchangeResult (NetworkPacket _msg)
  {
    c2g.S_GiftExchange.data result = _msg.GetPacketData<c2g.S_GiftExchange.data> ();
    int ret = (int)result.ret;
    // Each known result code maps to one language key. Only 0 closes the window; any value without
    // a case shows nothing and leaves the window open.
    switch (ret)
    {
    case 0:
      BaseWindowWrapper<ExchangeCodeWindow>.Close ();
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeSuccess"));
      break;
    case 2:
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeWrong"));
      break;
    case 3:
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeAgain"));
      break;
    case 4:
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeNoActivite"));
      break;
    case 5:
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeOverTime"));
      break;
    case 6:
      BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips (Color.white, GameMessage.GetLang ("WaringExchangeFinish"));
      break;
    }
  }
}
