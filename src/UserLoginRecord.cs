/*
 * Keeps a list of login entries in memory and saves it to disk as XML. The shared instance loads
 * the file on first access. Each UpdateRecord moves the role's entry to the front and rewrites the
 * whole file. Read and write failures are only logged, so the game carries on with whatever list
 * is in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The roles played on this device, latest first, saved under the user folder.
/// </summary>
public class UserLoginRecord
{
    private const string FileName = "user_login_record.xml";

    private static UserLoginRecord _instance = null;

    /// <summary>
    /// Stays empty when no file exists or reading fails.
    /// </summary>
    private List<UserLoginInfo> _recordList = new List<UserLoginInfo>();

    public static UserLoginRecord Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UserLoginRecord();
                _instance.Load();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The role's old entry (same role on the same server) is replaced and moved to the front.
    /// </summary>
    public void UpdateRecord(UserLoginInfo info)
    {
        // An entry matches on both role id and server id, so the same role on another server keeps
        // its own entry. For example, saving A on server 1 into [B@1, A@1, A@2] gives [A@1 (new),
        // B@1, A@2].
        _recordList.RemoveAll(r => r._roleId == info._roleId && r._serverId == info._serverId);
        _recordList.Insert(0, info);
        Save();
    }

    private string FilePath()
    {
        return Global.FOLDER_USER + "/" + FileName;
    }

    private void Load()
    {
        try
        {
            if (File.Exists(FilePath()))
            {
                using (FileStream stream = File.OpenRead(FilePath()))
                {
                    // A successful read replaces the whole list.
                    _recordList = (List<UserLoginInfo>)new XmlSerializer(typeof(List<UserLoginInfo>)).Deserialize(stream);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.LogWarning("login record not read: " + ex.Message);
        }
    }

    private void Save()
    {
        try
        {
            // The folder is created first so that the first save on a device can create the file.
            Directory.CreateDirectory(Global.FOLDER_USER);
            using (FileStream stream = File.Create(FilePath()))
            {
                new XmlSerializer(typeof(List<UserLoginInfo>)).Serialize(stream, _recordList);
            }
        }
        catch (Exception ex)
        {
            Debuger.LogWarning("login record not saved: " + ex.Message);
        }
    }
}
