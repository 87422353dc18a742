/*
 * Loads buff visual-effect records from XML. Each record has an id, a floating-text type and text,
 * an effect path and the role nodes the effect attaches to. LoadData fills the container, and
 * WSBuffInfo reaches these records by effect id through GetPrototype, which returns the first
 * match or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSBuffEffectInfo
{
    public int _id;
    //特效漂浮文字类型
    public WSBuffEffectStrType _strType;
    //漂浮文字
    public string _str = string.Empty;

    //特效路径
    public string _effectPath = string.Empty;
    //挂载节点
    public List<RoleNodeType> _effectNodeList = new List<RoleNodeType>();


    /// <summary>
    /// True when _effectPath is non-empty. It depends on the path never being null, which both the
    /// field initializer and LoadData ensure.
    /// </summary>
    public bool HasEffect
    {
        get
        {
            return !_effectPath.Equals(string.Empty);
        }
    }
}

public class WSBuffEffectContainer
{
    public List<WSBuffEffectInfo> _prototypeList = new List<WSBuffEffectInfo>();

    public WSBuffEffectInfo GetPrototype(int id)
    {
        foreach (WSBuffEffectInfo prototype in _prototypeList)
        {
            if (id == prototype._id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSBuffEffectContainer LoadData(TextAsset textAsset)
    {
        WSBuffEffectContainer container = new WSBuffEffectContainer();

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
            WSBuffEffectInfo info = new WSBuffEffectInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._strType = (WSBuffEffectStrType)WSXmlTools.XmlGetInt(xmlElement, "effectStrType");
            info._str = WSXmlTools.XmlGetStr(xmlElement, "effectStr");
            // A null text or path from the reader is replaced by an empty string. HasEffect calls
            // Equals on the path and would throw on null.
            if (info._str == null)
            {
                info._str = string.Empty;
            }
            info._effectPath = WSXmlTools.XmlGetStr(xmlElement, "effectPath");
            if (info._effectPath == null)
            {
                info._effectPath = string.Empty;
            }
            // Each integer is cast to RoleNodeType and appended in file order.
            int[] effectNodeList = WSXmlTools.XmlGetIntArray(xmlElement, "effectNodes");
            foreach (int effectNode in effectNodeList)
            {
                info._effectNodeList.Add((RoleNodeType)effectNode);
            }

            container._prototypeList.Add(info);
        }

        return container;
    }
}
