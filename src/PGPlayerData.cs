/*
 * Keeps boolean player flags in a dictionary that is loaded from a text file the first time any
 * flag is read or written. GetBool answers from memory. SetBool updates memory and then rewrites
 * the whole file, one "key=1" or "key=0" line per flag. Changes made to the file after that first
 * load are never read back.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Small local flags of the player (first-time hints and the like), kept as "key=0|1" lines in
/// Global.FOLDER_USER/playerdata.txt and read once.
/// </summary>
public static class PGPlayerData
{
    public const string KEY_MONEY_TREE = "KEY_MONEY_TREE";          // 摇钱树首次提示已看
    public const string KEY_STAGE_PROVING = "KEY_STAGE_PROVING";    // 验证副本剧情已跳过；加关卡ID为该关阵型指引已看

    /// <summary>
    /// Null until Values() first runs. Every access goes through Values(), so the file is read only
    /// once.
    /// </summary>
    private static Dictionary<string, bool> _values;

    private static string FilePath
    {
        get { return Global.FOLDER_USER + "/playerdata.txt"; }
    }

    public static bool GetBool(string key)
    {
        bool value;
        // A missing key reads as false, the same as a stored 0.
        return Values().TryGetValue(key, out value) && value;
    }

    public static void SetBool(string key, bool value)
    {
        // Values() must run first, because the loop below reads the _values field directly and
        // that field is only non-null after the load.
        Values()[key] = value;
        Directory.CreateDirectory(Global.FOLDER_USER);
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, bool> pair in _values)
        {
            lines.Add(pair.Key + "=" + (pair.Value ? "1" : "0"));
        }
        File.WriteAllLines(FilePath, lines);
    }

    private static Dictionary<string, bool> Values()
    {
        if (_values == null)
        {
            _values = new Dictionary<string, bool>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    // Splitting at the last '=' lets a key itself contain '='. The check sep > 0
                    // skips lines with no '=' or with an empty key. For example,
                    // "KEY_MONEY_TREE=1" sets that key to true; any value other than "1" reads as
                    // false.
                    int sep = line.LastIndexOf('=');
                    if (sep > 0)
                    {
                        _values[line.Substring(0, sep)] = line.Substring(sep + 1) == "1";
                    }
                }
            }
        }
        return _values;
    }
}
