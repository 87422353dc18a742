/// <summary>
/// 布阵界面的用途
/// </summary>
public enum UIFormationType
{
    Battle = 0,     // 布阵后开战
    JUST_SET = 1,   // 只保存阵型
    Arena = 2,      // 竞技场防守阵型
    Explore = 3,    // 探索
    Boss = 4,       // 组队boss，只有队长能改
}
