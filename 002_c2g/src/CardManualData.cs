/// <summary>
/// Pairs a card with its chip record and answers whether chips apply and whether enough are held to
/// merge, for a chip count the caller supplies. A chip record is looked up only for cards whose
/// StarLevel[1] is at least 6 and that are not awakened. Otherwise cardChip stays null, and the
/// chip methods return 0 or false.
/// </summary>
public class CardManualData
{
    /// <summary>
    /// 卡牌
    /// </summary>
    public RefCard card;

    /// <summary>
    /// 卡碎片
    /// </summary>
    public RefCardChip cardChip;

    public CardManualData(RefCard _card)
    {
        card = _card;
        if (card.StarLevel[1] >= 6 && !_card.IsAwaken)
        {
            cardChip = RefCardChip.GetRef(_card.ID);
        }
    }

    /// <summary>
    /// 是否存在卡碎片
    /// </summary>
    public bool HasCardChip
    {
        get { return card.StarLevel[1] >= 6 && cardChip != null; }
    }


    /// <summary>
    /// 当前卡碎片数量
    /// </summary>
    public int CurChipCount(int _count)
    {
        if (!HasCardChip)
        {
            return 0;
        }

        return _count;
    }

    /// <summary>
    /// 卡碎片数量所占比例
    /// </summary>
    public float Percent(int _count)
    {
        if (cardChip == null)
        {
            return 0;
        }
        // Example: 30 chips held with a ChipCount of 60 gives 0.5; holding more than ChipCount
        // gives a value above 1.
        return CurChipCount(_count) / (float)cardChip.ChipCount;
    }

    /// <summary>
    /// 可否合成
    /// </summary>
    public bool CanMergr(int _count)
    {
        return HasCardChip && (CurChipCount(_count) >= cardChip.ChipCount);
    }
    #region 排序
      /// <summary>
      /// Puts higher StarLevel[1] first by comparing c2 to c1, then non-awakened before awakened
      /// because false sorts before true, then ascending ID; it fits List.Sort as a Comparison.
      /// </summary>
      public static int ComparerCard_StarLevel(CardManualData c1, CardManualData c2)
    {
        // 先根据星级排序
        int compareValue = c2.card.StarLevel[1].CompareTo(c1.card.StarLevel[1]);
        if (compareValue == 0)
        {
            // 后根据进化情况排序
            compareValue = c1.card.IsAwaken.CompareTo(c2.card.IsAwaken);
            if (compareValue == 0)
            {
                // 再次按照ID排序
                compareValue = c1.card.ID.CompareTo(c2.card.ID);
            }
        }

        return compareValue;
    }
    #endregion
}
