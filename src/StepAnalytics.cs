/*
 * Logs each tutorial step only the first time it is reported during this run, through one lazily
 * created shared instance, and ignores repeats.
 */
using System.Collections.Generic;

/// <summary>
/// 新手流失点统计：每个步骤只在第一次到达时记一次
/// </summary>
public class StepAnalytics
{
    public enum TiroStep
    {
        FirstEditNickName = 1,
        FirstMoveModelInFormation = 2,
        FirstOpenSign = 3,
        FirstClickMainMission = 4,
        FirstOpenMission = 5,
        FirstOpenTavern = 6,
        FirstOpenArmy = 7,
        FirstOpenTech = 8,
        FirstOpenActivity = 9,
        FirstOpenNewServerParty = 10,
    }

    private static StepAnalytics _instance;

    public static StepAnalytics Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StepAnalytics();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Held in memory only, so after a restart each step is logged again.
    /// </summary>
    private HashSet<TiroStep> _reached = new HashSet<TiroStep>();

    public void UserLostPoint(TiroStep step)
    {
        // HashSet.Add returns false for a step already present, so only the first report logs a
        // line such as "Tiro step: FirstOpenSign".
        if (_reached.Add(step))
        {
            Debuger.Log("Tiro step: " + step);
        }
    }
}
