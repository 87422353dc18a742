/// <summary>
/// The player's society (guild): its base data (id below 1 means none) and its world mine.
/// </summary>
public class PGSocietyInfo
{
    public class SocietyBaseInfo
    {
        public int _id;         // 公会ID，小于1表示未加入
    }

    public SocietyBaseInfo _baseInfo = new SocietyBaseInfo();
    public PGWorldMine _worldMineInfo = new PGWorldMine();
}
