/*
 * Loads buff definitions from an XML table and finds them by id. Each record carries a name, an
 * icon, a time, the K and B factors for numeric calculation, a BuffType, a value and an effect id.
 * BuffEffectInfo resolves that effect id through the game's buff-effect container on every access,
 * with no caching.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

public class WSBuffInfo
{
    public int _id;
    public string _name;
    public string _iconName;
    public int _time;
    public float _kMath;        //数值计算的Ｋ
    public float _bMath;        //数值计算的Ｂ
    public BuffType _buffType;  //buff的类型
    public int _effectId;
    public int _value;

    public WSBuffInfo() { }

    /// <summary>
    /// Returns null when no effect record has _effectId, so callers must check the result before
    /// use.
    /// </summary>
    public WSBuffEffectInfo BuffEffectInfo
    {
        get
        {
            return Game.getGame()._wsBuffEffectContainer.GetPrototype(_effectId);
        }
    }
}

public class WSBuffInfoContainer
{
    public List<WSBuffInfo> _prototypeList = new List<WSBuffInfo>();

    /// <summary>
    /// Scans in load order and returns the first match. A miss logs a warning for every id except
    /// 3001, which returns null silently.
    /// </summary>
    public WSBuffInfo GetPrototype(int id)
    {
        foreach (WSBuffInfo prototype in _prototypeList)
        {
            if (id == prototype._id)
            {
                return prototype;
            }
        }
        if (id != 3001)
        {
            Debug.LogWarning("cannot find prototype : id = " + id);
        }
        return null;
    }

    /// <summary>
    /// A null asset or unparseable text returns null.
    /// </summary>
    public static WSBuffInfoContainer LoadData(TextAsset textAsset)
    {
        WSBuffInfoContainer container = new WSBuffInfoContainer();

        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        XmlElement xmlList = xmlDoc["list"];
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSBuffInfo info = new WSBuffInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._iconName = WSXmlTools.XmlGetStr(xmlElement, "icon");
            // Several fields come from generic attributes: _time from param3, _buffType from
            // param1 and _value from param4.
            info._time = WSXmlTools.XmlGetInt(xmlElement, "param3");
            info._kMath = WSXmlTools.XmlGetFloat(xmlElement, "k_math");
            info._bMath = WSXmlTools.XmlGetFloat(xmlElement, "b_math");
            info._buffType = (BuffType)WSXmlTools.XmlGetInt(xmlElement, "param1");
            info._effectId = WSXmlTools.XmlGetInt(xmlElement, "effectId");
            info._value = WSXmlTools.XmlGetInt(xmlElement, "param4");

            container._prototypeList.Add(info);
        }
        return container;
    }
}
