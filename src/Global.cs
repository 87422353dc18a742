using System;
using System.IO;
using UnityEngine;
using ixteTro;

/// <summary>
/// Shared settings, local file paths and display helpers (quality colours, sprite names, NGUI
/// colour tags, stars, red dots).
/// </summary>
public static class Global
{
    public static ChannelType Channel = ChannelType.Channel_IxteTro_Official;     // 渠道
    public static int CurGameQuality = (int)GameQuality.high;                     // 画质，见 GameQuality
    public static bool LOG = false;                                                // 写战斗日志
    public const string ralviLorFacebookLink = "https://www.facebook.com/";        // 粉丝页

    /// <summary>
    /// Folder for the player's local records; settable so a run can keep its files apart.
    /// </summary>
    public static string FOLDER_USER = Path.Combine(Path.GetTempPath(), "GameUser");

    public static string FILE_USER_PRELUDE
    {
        get { return FOLDER_USER + "/prelude.xml"; }
    }

    private const string UPDATE_STATE_NAME = "UpdateState";

    /// <summary>
    /// Everything is loaded from Resources; no package is downloaded at run time.
    /// </summary>
    public static bool IsDynamicLoad()
    {
        return false;
    }

    /// <summary>
    /// An officer quality level n shows as QualityType green + n, capped at red: level 0 (NORMAL)
    /// is green like the general icons, 4 and above red.
    /// </summary>
    private static QualityType ToQuality(OfficerQualityLevel level)
    {
        int q = (int)QualityType.QUALITY_TYPE_GREEN + (int)level;
        return (QualityType)Math.Clamp(q, (int)QualityType.QUALITY_TYPE_GRAY, (int)QualityType.QUALITY_TYPE_RED);
    }

    /// <summary>
    /// NGUI colour code (no brackets) of a quality.
    /// </summary>
    public static string GetColorByQuality(QualityType quality)
    {
        switch (quality)
        {
            case QualityType.QUALITY_TYPE_GREEN:
                return "00FF18";
            case QualityType.QUALITY_TYPE_BLUE:
                return "00A2FF";
            case QualityType.QUALITY_TYPE_PURPLE:
                return "D200FF";
            case QualityType.QUALITY_TYPE_ORANGE:
                return "FF9600";
            case QualityType.QUALITY_TYPE_RED:
                return "FF0000";
            default:
                return "BFBFBF";
        }
    }

    public static string GetColorByQualityLevel(OfficerQualityLevel level)
    {
        return GetColorByQuality(ToQuality(level));
    }

    public static string GetIconBackground(QualityType quality)
    {
        return "icon_bg_" + (int)quality;
    }

    public static string GetIconBackground(OfficerQualityLevel level)
    {
        return GetIconBackground(ToQuality(level));
    }

    public static string GetIconFrame(QualityType quality)
    {
        return "icon_frame_" + (int)quality;
    }

    public static string GetIconFrame(OfficerQualityLevel level)
    {
        return GetIconFrame(ToQuality(level));
    }

    public static string GetPieceBackground(QualityType quality)
    {
        return "piece_bg_" + (int)quality;
    }

    public static string GetPieceBackground(OfficerQualityLevel level)
    {
        return GetPieceBackground(ToQuality(level));
    }

    public static string GetPieceFrame(OfficerQualityLevel level)
    {
        return "piece_frame_" + (int)ToQuality(level);
    }

    public static string GetGeneralHpBackground(OfficerQualityLevel level)
    {
        return "hp_bg_" + (int)ToQuality(level);
    }

    /// <summary>
    /// Background of the army-type badge, tinted by quality.
    /// </summary>
    public static string GetArmyTypeSpriteName(OfficerQualityLevel level)
    {
        return "army_type_bg_" + (int)ToQuality(level);
    }

    /// <summary>
    /// One-character badge text: 枪, 弓 or 骑.
    /// </summary>
    public static string GetArmyTypeName(ArmyType type)
    {
        switch (type)
        {
            case ArmyType.ARMY_TYPE_QIANG:
                return Language.Get("枪");
            case ArmyType.ARMY_TYPE_GONG:
                return Language.Get("弓");
            case ArmyType.ARMY_TYPE_QI:
                return Language.Get("骑");
        }
        return string.Empty;
    }

    /// <summary>
    /// Full troop name: 枪兵, 弓兵 or 骑兵.
    /// </summary>
    public static string GetNameByArmyType(ArmyType type)
    {
        switch (type)
        {
            case ArmyType.ARMY_TYPE_QIANG:
                return Language.Get("枪兵");
            case ArmyType.ARMY_TYPE_GONG:
                return Language.Get("弓兵");
            case ArmyType.ARMY_TYPE_QI:
                return Language.Get("骑兵");
        }
        return string.Empty;
    }

    /// <summary>
    /// "+n" after a general's name for quality level n; nothing at level 0. With colour the
    /// suffix is wrapped in the level's colour tag.
    /// </summary>
    public static string GetGeneralsNameSuffix(OfficerQualityLevel level, bool withColor = false)
    {
        int n = (int)level;
        if (n <= 0)
        {
            return string.Empty;
        }
        string suffix = "+" + n;
        if (withColor)
        {
            return "[" + GetColorByQualityLevel(level) + "]" + suffix + "[-]";
        }
        return suffix;
    }

    public static string Red(string text)
    {
        return "[FF0000]" + text + "[-]";
    }

    public static string Green(string text)
    {
        return "[00FF18]" + text + "[-]";
    }

    public static string White(string text)
    {
        return "[FFFFFF]" + text + "[-]";
    }

    /// <summary>
    /// Length where each non-ASCII character (Chinese and the like) counts 2 and the rest 1.
    /// </summary>
    public static int CalculateStringLength(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        int length = 0;
        foreach (char c in text)
        {
            length += c > 0x7F ? 2 : 1;
        }
        return length;
    }

    /// <summary>
    /// hh:mm:ss with total hours, e.g. 93784000 gives "26:03:04"; a negative time shows 00:00:00.
    /// </summary>
    public static string FormatMillisecondsToString(long milliseconds)
    {
        if (milliseconds < 0)
        {
            milliseconds = 0;
        }
        long seconds = milliseconds / 1000;
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// Lights the first star children of starRoot. The first maxStar children are shown in any
    /// case, the unlit ones greyed; the rest are hidden.
    /// </summary>
    public static void SetStar(GameObject starRoot, int star, int maxStar)
    {
        if (starRoot == null)
        {
            return;
        }
        Transform root = starRoot.transform;
        int shown = Math.Max(star, maxStar);
        for (int i = 0; i < root.childCount; i++)
        {
            GameObject child = root.GetChild(i).gameObject;
            NGUITools.SetActive(child, i < shown);
            UISprite sprite = child.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.color = i < star ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
            }
        }
    }

    /// <summary>
    /// Shows or hides the red dot on a button: a child named UpdateState, made on first need.
    /// </summary>
    public static void SetObjectUpdateState(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        Transform mark = go.transform.Find(UPDATE_STATE_NAME);
        if (mark == null)
        {
            if (!state)
            {
                return;
            }
            GameObject dot = new GameObject(UPDATE_STATE_NAME);
            dot.layer = go.layer;
            dot.transform.parent = go.transform;
            dot.transform.localPosition = new Vector3(30f, 30f, 0f);
            dot.transform.localScale = Vector3.one;
            UISprite sprite = dot.AddComponent<UISprite>();
            sprite.spriteName = "red_point";
            sprite.depth = 100;
            mark = dot.transform;
        }
        NGUITools.SetActive(mark.gameObject, state);
    }
}
