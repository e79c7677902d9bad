/*
 * Shows a card's portrait with a damage-bonus label, and opens the card's manual detail window
 * when the portrait is clicked. SetData hides the element for card id 0 and keeps the looked-up
 * card so that PortraitClick can find its manual entry.
 */
using UnityEngine;
using core;

public class BuffCardGroup : UIGroup
{
    private UISprite spt_Portrait;
    private UILabelEx lbl_Buff;
    private RefCard refCard;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        spt_Portrait = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_Portrait");
        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        lbl_Buff = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Buff");
    }

    public void SetData(int _cardId, int _buff)
    {
        parent.SetActive(_cardId != 0);
        if (_cardId == 0)
        {
            return;
        }

        refCard = RefCard.GetCardData(_cardId);
        if (refCard != null)
        {
            RefIcon.SetSprite(spt_Portrait, RefModel.GetModel(refCard.ModelID).GetIconID());
            // The localized "Damage" text is used as a format string, and its {0} receives the
            // buff value, so a buff of 15 fills in as "15".
            lbl_Buff.text = string.Format(GameMessage.GetLang("Damage"), _buff.ToString());
            EventDelegate.Add(groupButton.onClick, PortraitClick);
        }
    }

    public void PortraitClick() {
        CardManualData data = Singleton<CardManualMgr>.Instance.GetCardManualData(refCard.ID);
        if (data != null) {
            BaseWindowWrapper<CardManualDetailWindow>.instance.OpenWindow(data);
        }
    }
}
