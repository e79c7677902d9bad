/// <summary>
/// Holds the experience each level needs. The static helpers convert between a level and total
/// experience, and a missing level counts as needing int.MaxValue.
/// </summary>
public class RefCardExp : RefBase
{
    public int Level;

    public int UpExp;

    public RefCardExp()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Level";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Level = this.GetInt("Level");
        this.UpExp = this.GetInt("UpExp");
    }

    public static int GetUpgradeExp(int _level)
    {
        RefCardExp refCardExp = null;
        if (!Singleton<RefDataMgr>.Instance.cardexp.TryGetValue(_level, out refCardExp))
        {
            return int.MaxValue;
        }

        return refCardExp.UpExp;
    }

    public static int GetTotalExp(int _level)
    {
        int num = 0;
        // Sums the costs of levels 1 to _level - 1: level 3 gives UpExp(1) + UpExp(2), and level 1
        // gives 0.
        for (int i = 1; i != _level; i++)
        {
            num += RefCardExp.GetUpgradeExp(i);
        }

        return num;
    }

    public static int GetLevelByExp(int _totalExp)
    {
        int num = 1;
        // Spends each level's cost while the remainder covers it, stopping at HeroMaxLevel: with
        // costs 100 and 200, a total of 250 gives level 2 with 150 left over.
        while (_totalExp >= RefCardExp.GetUpgradeExp(num))
        {
            _totalExp -= RefCardExp.GetUpgradeExp(num);
            num++;
            if (num >= Singleton<GeneralDefine>.Instance.HeroMaxLevel)
            {
                break;
            }
        }

        return num;
    }
}
