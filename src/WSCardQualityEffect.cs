/*
 * Loads a table of card quality effects from XML, with float factors for force, intellect and
 * troops per OfficerQualityLevel. Records are keyed by quality level rather than by an id.
 * GetPrototype returns the first record whose level matches, or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using ixteTro;

public class WSCardQualityEffect
{
    public OfficerQualityLevel _qLevel;
    public float _forceEffect;
    public float _intellectEffect;
    public float _troopsEffect;
    
    public WSCardQualityEffect() { }
}

public class WSCardQualityEffectContainer
{
    public List<WSCardQualityEffect> _prototypeList = new List<WSCardQualityEffect>();

    public WSCardQualityEffect GetPrototype(OfficerQualityLevel qLevel)
    {
        foreach (WSCardQualityEffect prototype in _prototypeList)
        {
            if (prototype._qLevel == qLevel)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null for a null asset or for text that fails to parse, logging only the parse
    /// failure.
    /// </summary>
    public static WSCardQualityEffectContainer LoadData(TextAsset textAsset)
    {
        WSCardQualityEffectContainer container = new WSCardQualityEffectContainer();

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

        WSCardQualityEffect info;
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            info = new WSCardQualityEffect();                     
            // The quality integer is cast to OfficerQualityLevel. If two rows share a quality,
            // GetPrototype can never reach the later one.
            info._qLevel = (OfficerQualityLevel)WSXmlTools.XmlGetInt(xmlElement, "quality");
            info._forceEffect = WSXmlTools.XmlGetFloat(xmlElement, "forceEffect");
            info._intellectEffect = WSXmlTools.XmlGetFloat(xmlElement, "intellectEffect");
            info._troopsEffect = WSXmlTools.XmlGetFloat(xmlElement, "troopsEffect");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
