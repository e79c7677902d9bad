/*
 * Drives one rune slot on a card. SetData shows an unfitted slot in one of four states (level too
 * low, can set, can merge, no rune), and SetEquipData shows a rune that is already fitted. A click
 * opens the rune window with the slot's state, rune, card and index. Both setters fill the
 * refRune, state, cardInfo and index fields that OnClick reads, so the slot reacts to clicks only
 * after a rune was found.
 */
using UnityEngine;
using core;

public class RuneEquipGroup : UIGroup
{
    public UISprite sptIcon;
    public UIToggle tgeBall;                   
    public UISprite sptQuality;
    public UISprite sptAdd;
    public UILabelEx lblTip;
    public UISprite sptLock;

    private RefRune refRune;
    /// <summary>
    /// Passed to the rune window on click so the window knows which action applies to this slot.
    /// </summary>
    private RuneEquipState state;
    private bool hasNum;
    private bool canMerge;
    private CardInfo cardInfo;
    private int index;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        groupButton = parent.AddMissingComponent<UIEventTrigger>();
        sptIcon = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Icon");
        sptQuality = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Quality");
        sptAdd = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Add");
        lblTip = UnityEngineExtends.GetChildControl<UILabelEx>(parent, "Lbl_Content");

        tgeBall = UnityEngineExtends.GetChildControl<UIToggle>(parent, "Tge_Ball");
        sptLock = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Lock");

        sptQuality.gameObject.SetActive(true);

        tgeBall.value = false;

        EventDelegate.Set(groupButton.onClick, OnClick);
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        // The base clears the click list; the place keeps its touch for the next card's rune.
        EventDelegate.Set(groupButton.onClick, OnClick);
        RefIcon.SetSprite(sptQuality, string.Empty);
        RefIcon.SetSprite(sptIcon, string.Empty);
        RefIcon.SetSprite(sptAdd, string.Empty);
        lblTip.text = string.Empty;
        refRune = null;
    }

    public void SetData(core.RuneInfo.data _runeInfo,CardInfo _cardinfo, int _index)
    {
        // A missing rune entry, a missing card or a rune id of 0 empties the slot and sets refRune
        // to null, so later clicks do nothing.
        if (_runeInfo == null || _cardinfo == null || _runeInfo.runeId == 0)
        {
            ClearGroup();
            return;
        }

        cardInfo = _cardinfo;
        index = _index;

        refRune = RefRune.GetRef(_runeInfo.runeId);

        if (refRune == null)
        {
            ClearGroup();
            return;
        }

        // Undoes what SetEquipData hides and draws the icon as a dim dark silhouette for a rune
        // that is not fitted yet.
        sptAdd.enabled = true;
        lblTip.enabled = true;
        sptIcon.color = Color.black;
        sptIcon.alpha = 0.5f;
        sptLock.enabled = true;

        RefIcon.SetSprite(sptIcon, refRune.Icon);

        hasNum = _runeInfo.count > 0;

        // Merging is checked for one rune, but the result only decides the state when the player
        // owns none of this rune.
        canMerge = Singleton<ItemMgr>.Instance.CanMergeRuneEnough(_runeInfo.runeId, 1);

        if(hasNum)
        {
            // An owned rune is gated by card level: a level 20 card with a rune needing 30 gets
            // NoSet, and at level 30 or above it gets CanSet.
            if(_cardinfo.level < refRune.NeedLevel)
            {
                state = RuneEquipState.NoSet;
                lblTip.color = Color.gray;
                RefIcon.SetSprite(sptAdd, "RuneNotInlay");
                lblTip.text = GameMessage.GetLang("NoSet");
            }
            else
            {
                state = RuneEquipState.CanSet;
                lblTip.color = Color.green;
                RefIcon.SetSprite(sptAdd, "RuneCanInlay");
                lblTip.text = GameMessage.GetLang("CanSet");
            }
        }
        else if(canMerge)
        {
            state = RuneEquipState.CanMerge;
            lblTip.color = Color.green;
            RefIcon.SetSprite(sptAdd, "RuneCanInlay");
            lblTip.text = GameMessage.GetLang("CanMerge");
        }
        else
        {
            state = RuneEquipState.NoRune;
            lblTip.color = Color.gray;
            sptAdd.enabled = false;
            RefIcon.SetSprite(sptAdd, "RuneNotInlay");
            lblTip.text = GameMessage.GetLang("NoRune");
        }

        SetBallState(false);
    }

    public void SetEquipData(int _runeId, CardInfo _cardinfo, int _index)
    {
        refRune = RefRune.GetRef(_runeId);

        // Unlike SetData, an unknown id leaves the slot's previous display and fields untouched.
        if (refRune == null)
        {
            return;
        }

        cardInfo = _cardinfo;
        index = _index;

        // The fitted state hides the add marker, tip and lock and restores a full white icon, the
        // reverse of what SetData shows.
        state = RuneEquipState.Equip;

        sptAdd.enabled = false;
        lblTip.enabled = false;
        sptLock.enabled = false;
        sptIcon.color = Color.white;
        sptIcon.alpha = 1.0f;

        RefIcon.SetSprite(sptIcon, refRune.Icon);

        SetBallState(true);
    }

    void OnClick()
    {
        if(refRune == null)
        {
            return;
        }

        BaseWindowWrapper<RuneItemWindow>.Open();
        BaseWindowWrapper<RuneItemWindow>.instance.ResetTween();
        BaseWindowWrapper<RuneItemWindow>.instance.SetData(state, refRune,cardInfo,index);
    }

    public void SetBallState(bool isEquip)
    {
        // The ball toggle marks whether the slot holds a fitted rune; SetData clears it and
        // SetEquipData sets it.
        tgeBall.value = isEquip;
    }
}
