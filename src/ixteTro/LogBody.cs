/*
 * Protocol Buffers message with a required logId, a repeated list of string parameters, a required
 * logTime and a required sendType.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "LogBody")]
  [Serializable]
  public class LogBody : IExtensible
  {
    private int _logId;
    [ProtoMember(1, IsRequired = true, Name = "logId", DataFormat = DataFormat.TwosComplement)]
    public int logId
    {
      get { return this._logId; }
      set { this._logId = value; }
    }
    /// <summary>
    /// Written in list order, one tag 2 string per entry, and empty strings go out as zero-length
    /// entries. The list itself is never null.
    /// </summary>
    private readonly List<string> _param = new List<string>();
    [ProtoMember(2, Name = "param", DataFormat = DataFormat.Default)]
    public List<string> param
    {
      get { return this._param; }
    }

    private long _logTime;
    /// <summary>
    /// Required, so it is written even when it is 0.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = "logTime", DataFormat = DataFormat.TwosComplement)]
    public long logTime
    {
      get { return this._logTime; }
      set { this._logTime = value; }
    }

    private int _sendType;
    [ProtoMember(4, IsRequired = true, Name = "sendType", DataFormat = DataFormat.TwosComplement)]
    public int sendType
    {
      get { return this._sendType; }
      set { this._sendType = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
