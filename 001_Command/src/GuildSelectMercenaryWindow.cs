/*
 * Shows the player's cards, filtered by GuildMercenaryMgr.CheckCardMercenary and ordered by
 * CardInfo.CompareCard, so one can be picked as a guild mercenary. The list is rebuilt on each
 * open, and picking a card asks for confirmation before sending the garrison request.
 */
using UnityEngine;

public class GuildSelectMercenaryWindow : BaseWindowWrapper<GuildSelectMercenaryWindow>
{
    private WrapCardListViewer<UITeamCardGroup> cardListViewer = new WrapCardListViewer<UITeamCardGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        cardListViewer.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        cardListViewer.Sort = CardInfo.CompareCard;
        cardListViewer.Predicate = Singleton<GuildMercenaryMgr>.Instance.CheckCardMercenary;
        cardListViewer.ItemClickEvent = ClickMercenary;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        cardListViewer.RefreshListView();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void ClickMercenary(UITeamCardGroup _group, CardInfo _card, int _index)
    {
        // MinReturnTime / 60 is integer division, so a value of 300 is shown as 5. Confirming
        // sends the card's sId, and cancelling does nothing.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("InACamp", Singleton<GeneralDefine>.Instance.MinReturnTime / 60), () =>
        {
            Singleton<GuildMercenaryMgr>.Instance.Send_GuildMercenaryGarrison(_card.sId);
        }, UnityEngineExtends.DoNothing);

        // The window closes as soon as the prompt is opened, whichever answer the player later
        // gives.
        DoClose();
    }
}
