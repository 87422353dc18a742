public enum GWType
{
    /// <summary>
    /// Entry kinds on the stage page.
    /// </summary>
    Description = 1, // 描述 剧情
    Stage = 2,       //关卡
    Page = 3,        //副本总页面
}

public enum GWStageType
{
    /// <summary>
    /// Stage categories 1 to 3.
    /// </summary>
    CommonStage = 1,     // 普通副本类型
    EliteStage = 2,   //  精英副本类型
    HeroInstance = 3,   // 主角副本类型
}
