/// <summary>
/// 加载进度条按阶段分配：当前切换的类型决定每个阶段占进度条的比重
/// </summary>
public static class GameProgress
{
    public enum GameProgressType
    {
        Game_Progress_RPG = 0,      // 进入主城
        Game_Progress_Battle = 1,   // 进入战斗
    }

    public enum GameProgressStep
    {
        Step_rpg = 0,               // 主城场景初始化
    }

    /// <summary>
    /// Starts as a town load, so the town step weighs 1 until SetType is called with another type.
    /// </summary>
    private static GameProgressType _type = GameProgressType.Game_Progress_RPG;

    public static void SetType(GameProgressType type)
    {
        _type = type;
    }

    /// <summary>
    /// 阶段占进度条的比重（0~1）。进主城时主城初始化占整条，进战斗时不经过主城阶段。
    /// </summary>
    public static float GetStep(GameProgressStep step)
    {
        // Both conditions must hold. The town step during a battle load weighs 0, and so does any
        // other step.
        if (step == GameProgressStep.Step_rpg && _type == GameProgressType.Game_Progress_RPG)
        {
            return 1f;
        }
        return 0f;
    }
}
