/*
 * Saves and restores the local position, rotation and scale of objects in an XML file whose path
 * is built from FenlelixGameManager.transformSavePath and the static BookName. Under a transforms
 * root, each saved object has three elements named Position, Rotation and Scale. Each carries name
 * and id attributes, which together form the lookup key, and x, y, z children holding the numbers.
 * createXml writes a new file or hands off to UpdateXml, which overwrites matching entries or
 * appends a new triple. getTransformByName reads a key back and deleteXml removes it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class my_xml
{
    /// <summary>
    /// Selects which file every method uses as part of the file name, for example BookName A gives
    /// Amy.xml appended to transformSavePath, so it must be set before any call.
    /// </summary>
    public static string BookName;

    /// <summary>
    /// type becomes the id attribute, so the same object name can be saved separately for different
    /// type values.
    /// </summary>
    public static void createXml(Transform tr, int type)
    {
        string path = FenlelixGameManager.transformSavePath + BookName + "my.xml";
        Debug.Log("xmlPaht:" + path);
        // Only a missing file is created from scratch with this one entry; an existing file is
        // opened and merged by UpdateXml.
        if (!File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("transforms");
            //创建
            XmlElement node01 = CreateNode(xml, tr.localPosition, "Position", tr.name, type);
            XmlElement node02 = CreateNode(xml, tr.localEulerAngles, "Rotation", tr.name, type);
            XmlElement node03 = CreateNode(xml, tr.localScale, "Scale", tr.name, type);
            //添加
            root.AppendChild(node01);
            root.AppendChild(node02);
            root.AppendChild(node03);

            xml.AppendChild(root);
            xml.Save(path);
            Debug.Log("createXml OK!");
        }
        else
        {
            UpdateXml(tr.name, tr, type);
        }
    }

    /// <summary>
    /// Same as createXml, but the entries are keyed by FenlelixGameManager.tiyanguanCurrentGameObj
    /// instead of the transform's name.
    /// </summary>
    public static void createXmlForTiyanguan(Transform tr, int type)
    {
        string path = FenlelixGameManager.transformSavePath + BookName + "my.xml";
        Debug.Log("xmlPaht:" + path);
        if (!File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("transforms");
            //创建
            XmlElement node01 = CreateNode(xml, tr.localPosition, "Position", FenlelixGameManager.tiyanguanCurrentGameObj, type);
            XmlElement node02 = CreateNode(xml, tr.localEulerAngles, "Rotation", FenlelixGameManager.tiyanguanCurrentGameObj, type);
            XmlElement node03 = CreateNode(xml, tr.localScale, "Scale", FenlelixGameManager.tiyanguanCurrentGameObj, type);
            //添加
            root.AppendChild(node01);
            root.AppendChild(node02);
            root.AppendChild(node03);

            xml.AppendChild(root);
            xml.Save(path);
            Debug.Log("createXml OK!");
        }
        else
        {
            // Here the key comes from FenlelixGameManager.tiyanguanCurrentGameObj, the same one
            // used for the new entries above.
            UpdateXml(FenlelixGameManager.tiyanguanCurrentGameObj, tr, type);
        }
    }

    /// <summary>
    /// Builds one element named by name and tagged with NodeName and type; for instance
    /// CreateNode(xml, (1, 2, 3), "Position", "Cube", 0) gives a Position element with name Cube,
    /// id 0 and x, y, z texts 1, 2, 3.
    /// </summary>
    public static XmlElement CreateNode(XmlDocument xmlDoc, Vector3 v, string name, string NodeName, int type)
    {
        XmlElement roota = xmlDoc.CreateElement(name);

        roota.SetAttribute("name", NodeName);
        roota.SetAttribute("id", type.ToString());
        XmlElement x = xmlDoc.CreateElement("x");
        // Numbers are written with float ToString under the current culture, and the readers parse
        // them back with the culture-sensitive Parse methods.
        x.InnerText = v.x.ToString();
        XmlElement y = xmlDoc.CreateElement("y");
        y.InnerText = v.y.ToString();
        XmlElement z = xmlDoc.CreateElement("z");
        z.InnerText = v.z.ToString();
        roota.AppendChild(x);
        roota.AppendChild(y);
        roota.AppendChild(z);
        return roota;
    }

    /// <summary>
    /// Requires the file to exist; when it does not, nothing happens.
    /// </summary>
    public static void UpdateXml(string name, Transform tr, int type)
    {
        bool isFind = false;
        string path = FenlelixGameManager.transformSavePath + BookName + "my.xml";
        Debug.Log("xmlPaht:" + path);
        if (File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            // Without a resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            xml.XmlResolver = null;
            xml.Load(path);
            // The root element must be transforms; otherwise SelectSingleNode returns null and the
            // ChildNodes access throws.
            XmlNodeList root = xml.SelectSingleNode("transforms").ChildNodes;
            foreach (XmlElement nodes in root)
            {
                // An entry matches only when both its name attribute and its id equal the
                // requested key.
                if (nodes.GetAttribute("name") == name && nodes.GetAttribute("id") == type.ToString())
                {
                    isFind = true;
                    Vector3 v = Vector3.zero;
                    // Any element not named Position or Rotation receives the scale values.
                    if (nodes.Name == "Position")
                    {
                        v = tr.localPosition;
                    }
                    else if (nodes.Name == "Rotation")
                    {
                        v = tr.localEulerAngles;
                    }
                    else
                    {
                        v = tr.localScale;
                    }
                    foreach (XmlElement ChildNode in nodes.ChildNodes)
                    {
                        if (ChildNode.Name == "x")
                        {
                            ChildNode.InnerText = v.x.ToString();
                        }
                        if (ChildNode.Name == "y")
                        {
                            ChildNode.InnerText = v.y.ToString();
                        }
                        if (ChildNode.Name == "z")
                        {
                            ChildNode.InnerText = v.z.ToString();
                        }
                    }
                    // The file is saved after each matching element, so a full triple is written
                    // three times.
                    xml.Save(path);
                }
            }
            // When no element matched, a new Position, Rotation and Scale triple is appended for
            // the key, so the first save of an object in an existing file adds it rather than
            // failing.
            if (isFind)
            {
                Debug.Log("UpdateXmlNode:" + name);
            }
            else
            {
                XmlNode root01 = xml.SelectSingleNode("transforms");//查找<transforms>
                XmlElement node01 = CreateNode(xml, tr.localPosition, "Position", name, type);
                XmlElement node02 = CreateNode(xml, tr.localEulerAngles, "Rotation", name, type);
                XmlElement node03 = CreateNode(xml, tr.localScale, "Scale", name, type);
                //添加
                root01.AppendChild(node01);
                root01.AppendChild(node02);
                root01.AppendChild(node03);
                xml.Save(path);
                Debug.Log("AddXmlNode:!" + name);
            }
        }
    }

    public static List<Vector3> getTransformByName(string nodeName, int type)
    {
        // Vectors are added in the order the matching elements appear in the file, which for
        // entries written here is position, rotation, scale; the list is empty when the file is
        // missing or nothing matches.
        List<Vector3> vlist = new List<Vector3>();
        Vector3 position = Vector3.zero;
        Vector3 rotation = Vector3.zero;
        Vector3 scale = Vector3.zero;
        string path = FenlelixGameManager.transformSavePath + BookName + "my.xml";
        Debug.Log("xmlPaht:" + path);

        if (File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(path);
            XmlNodeList root = xml.SelectSingleNode("transforms").ChildNodes;
            foreach (XmlElement nodes in root)
            {
                if (nodes.GetAttribute("name") == nodeName && nodes.GetAttribute("id") == type.ToString())
                {
                    Vector3 v = Vector3.zero;
                    // Position and Rotation children are parsed the same way; a missing x, y or z
                    // child leaves that component at 0.
                    if (nodes.Name == "Position")
                    {
                        foreach (XmlElement ChildNodes01 in nodes.ChildNodes)
                        {
                            if (ChildNodes01.Name == "x")
                            {
                                v.x = float.Parse(ChildNodes01.InnerText);
                            }
                            if (ChildNodes01.Name == "y")
                            {
                                v.y = float.Parse(ChildNodes01.InnerText);
                            }
                            if (ChildNodes01.Name == "z")
                            {
                                v.z = float.Parse(ChildNodes01.InnerText);
                            }
                        }
                        position = v;
                        vlist.Add(position);
                    }
                    else if (nodes.Name == "Rotation")
                    {
                        foreach (XmlElement ChildNodes01 in nodes.ChildNodes)
                        {
                            if (ChildNodes01.Name == "x")
                            {
                                v.x = float.Parse(ChildNodes01.InnerText);
                            }
                            if (ChildNodes01.Name == "y")
                            {
                                v.y = float.Parse(ChildNodes01.InnerText);
                            }
                            if (ChildNodes01.Name == "z")
                            {
                                v.z = float.Parse(ChildNodes01.InnerText);
                            }
                        }
                        rotation = v;
                        vlist.Add(rotation);
                    }
                    else
                    {
                        foreach (XmlElement ChildNodes01 in nodes.ChildNodes)
                        {
                            if (ChildNodes01.Name == "x")
                            {
                                // Scale values go through decimal before conversion to float,
                                // while position and rotation use float.Parse directly.
                                v.x = Decimal.ToSingle(Decimal.Parse(ChildNodes01.InnerText));
                            }
                            if (ChildNodes01.Name == "y")
                            {
                                v.y = Decimal.ToSingle(Decimal.Parse(ChildNodes01.InnerText));
                            }
                            if (ChildNodes01.Name == "z")
                            {
                                v.z = Decimal.ToSingle(Decimal.Parse(ChildNodes01.InnerText));
                            }
                        }
                        scale = v;
                        vlist.Add(scale);
                    }
                }
            }
        }
        return vlist;
    }

    public static void deleteXml(string nodeName, int type)
    {
        string path = FenlelixGameManager.transformSavePath + BookName + "my.xml";
        List<XmlElement> list = new List<XmlElement>();
        Debug.Log("xmlPaht:" + path);
        if (File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(path);
            XmlNode root = xml.SelectSingleNode("transforms");
            XmlNodeList nodelist = xml.SelectSingleNode("transforms").ChildNodes;
            foreach (XmlElement nodes in nodelist)
            {
                if (nodes.GetAttribute("name") == nodeName && nodes.GetAttribute("id") == type.ToString())
                {
                    list.Add(nodes);
                }

            }
            // Matches are collected first and removed afterwards, since removing children during
            // the foreach over the live ChildNodes list would disturb the iteration.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                root.RemoveChild(list[i]);
            }
            // The file is saved even when no element matched.
            xml.Save(path);
            Debug.Log("deleteXmlNode:" + nodeName);
        }
    }

}
