/*
 * Holds a five-row damage ranking panel, with each row bound to the children under "Rank_1/"
 * through "Rank_5/". While the window is open, server packet 5/42 triggers RefreshWindow.
 * OnResetEvent hides every row, and it runs on each such packet and on close.
 */
using UnityEngine;
using c2g;

public class BosslevelHarmRankWindow : BaseWindowWrapper<BosslevelHarmRankWindow>
{
  public const int MaxNum = 5;

  public class HarmRank
  {
    public GameObject parent;
    public UILabelEx name;
    public UIProgressBarEx damage;
  }

  private HarmRank[] harmRankArray = new HarmRank[5];

  protected override void OnInitUIControlLogic()
  {
    base.OnInitUIControlLogic();

    // Row paths are one-based ("Rank_1/"), while the array is zero-based.
    for (int i = 0; i < harmRankArray.Length; i++)
    {
      string iconName = string.Format("Rank_{0}/", i + 1);
      HarmRank item = new HarmRank();
      item.parent = uiPrefab.GetChildControl<Transform>(iconName).gameObject;
      item.name = uiPrefab.GetChildControl<UILabelEx>(iconName + "Lbl_Name");
      item.damage = uiPrefab.GetChildControl<UIProgressBarEx>(iconName + "UIPrg_Damage");
      harmRankArray[i] = item;
    }
  }

  protected override void OnOpen()
  {
    base.OnOpen();
    Singleton<ProtolHandler>.Instance.RegisterHandler(5, 42, RefreshWindow);
  }

  protected override void OnClose()
  {
    base.OnClose();
    // The handler is removed before the reset, so no packet can arrive after close.
    Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 42, RefreshWindow);

    OnResetEvent();
  }

  protected override void OnResetEvent()
  {
    base.OnResetEvent();

    for (int i = 0; i < harmRankArray.Length; i++)
    {
      harmRankArray[i].parent.SetActive(false);
    }
  }

  protected void RefreshWindow(RenreVio.NetworkPacket _packet)
  {
    // Only hides all rows and reads nothing from the packet.
    OnResetEvent();
  }
}
