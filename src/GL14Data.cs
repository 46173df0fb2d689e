/*
 * Defines the XML-serialisable layout for the scrolling game and loads or saves it, either from a
 * TextAsset or from a file next to the data folder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class GL14HinderData
{
    public string name;
    /// <summary>
    /// Read as a world position when the level is built.
    /// </summary>
    public Vector3 localpos;
}
[System.Serializable]
public class GL14Data
{
    /// <summary>
    /// Scroll speeds for the close, prospect and third layers, in that order.
    /// </summary>
    public float mSpeed1;
    public float mSpeed2;
    public float mSpeed3;
    public float birdForce;
    public List<GL14HinderData> mList = new List<GL14HinderData>();
}


public class GL14DataHandle
{
    public const string fileAllName = "gl14itemlist.xml";
    public const string fileShortName = "gl14itemlist";

    public static string FILE
    {
        get
        {
            // Points one folder above Application.dataPath.
            return Application.dataPath + "/../" + fileAllName;
        }
    }

    public static GL14Data LoadXML(TextAsset text = null)
    {
        GL14Data data;
        if (null == text)
        {
            if (!System.IO.File.Exists(FILE))
                return null;
            data = SXMLTool.XmlToObject<GL14Data>(FILE, false);
        }
        else
        {
            data = SXMLTool.XmlToObject<GL14Data>(text);
        }
        return data;
    }

    public static void StorageXML(GL14Data list)
    {
        // Writes to the same FILE path that LoadXML reads.
        SXMLTool.ObjectToXml(list, FILE, false);
    }

}
