/*
 * Loads model settings from a comma-separated text asset in an asset bundle into a name-keyed
 * dictionary on a lazily created shared instance. InitModelData fills the dictionary inside the
 * bundle callback, so GetModelConfigure returns null for every name until that callback has run.
 * ClearData drops the shared instance.
 */
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class ConfigureManager
{
    private static ConfigureManager _instance;

    /// <summary>
    /// Used both as the bundle name passed to MyAssetBundle.Load and as the asset name loaded from
    /// that bundle.
    /// </summary>
    private readonly string TEXT_PATH = "Model";

    public ConfigureManager()
    {
    }

    private System.Collections.Generic.Dictionary<string, ModelConfigure> _modelList =
           new System.Collections.Generic.Dictionary<string, ModelConfigure>();

    public static ConfigureManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigureManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 获取模型配置表信息
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public ModelConfigure GetModelConfigure(string name)
    {
        // Unknown names yield null rather than throwing, so callers must check the result.
        if (_modelList.ContainsKey(name))
        {
            return _modelList[name];
        }
        return null;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData()
    {
        _modelList = null;
        // The next Instance call then builds a new manager with an empty dictionary.
        _instance = null;
    }

    /// <summary>
    /// 初始化模型数据
    /// </summary>
    public void InitModelData()
    {
        MyAssetBundle.Load(TEXT_PATH, (ab) =>
        {
            TextAsset text = ab.Load<TextAsset>(TEXT_PATH);
            MemoryStream stream = new MemoryStream(text.bytes);
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            // 行跳过
            // 表类型，列名称
            reader.ReadLine();
            // The first two lines hold table types and column names, so data starts on the third
            // line.
            reader.ReadLine();
            while (!reader.EndOfStream)
            {
                string str = reader.ReadLine();
                if (str == null || str == string.Empty || str.Length == 0)
                {
                    continue;
                }

                int index = 0;
                // Columns in order are name, type, position, rotation, static flag and display
                // name, and a row with fewer than six fields throws; for example
                // "Box,1,0|1|2,0|90|0,1,X" gives position (0,1,2), rotation (0,90,0) and IsStatic
                // true.
                string[] temp = str.Split(',');
                ModelConfigure config = new ModelConfigure();
                config.Name = temp[index++];
                config.Type = int.Parse(temp[index++]);
                // 位置
                string pos = temp[index++];
                if (!string.IsNullOrEmpty(pos))
                {
                    string[] tempInfo = pos.Split('|');
                    // Invariant culture parses "1.5" with a dot separator whatever the device
                    // locale is.
                    config.Positon = new Vector3(float.Parse(tempInfo[0], CultureInfo.InvariantCulture), float.Parse(tempInfo[1], CultureInfo.InvariantCulture), float.Parse(tempInfo[2], CultureInfo.InvariantCulture));
                }
                // 旋转
                string rotation = temp[index++];
                if (string.IsNullOrEmpty(rotation))
                {
                    config.Rotation = Vector3.zero;
                }
                else
                {
                    string[] tempInfo = rotation.Split('|');
                    config.Rotation = new Vector3(float.Parse(tempInfo[0], CultureInfo.InvariantCulture), float.Parse(tempInfo[1], CultureInfo.InvariantCulture), float.Parse(tempInfo[2], CultureInfo.InvariantCulture));
                }
                // 模型动态与否
                string isStatic = temp[index++];
                if (!string.IsNullOrEmpty(isStatic))
                {
                    // Only the value 1 sets IsStatic; any other number leaves it false.
                    if (int.Parse(isStatic) == 1)
                    {
                        config.IsStatic = true;
                    }
                }
                config.Cname = temp[index++];
                // Add throws on a repeated name, which ends the loop before later rows are read.
                _modelList.Add(config.Name, config);
            }

            ab.Unload();
        });
    }
}

public class ModelConfigure
{
    public string Name;         // 模型名称
    public int Type;            // 模型类型：1 实体模型  2 video模型
    public bool IsStatic;       // true：静态的 ， false： 动态的
    public string Cname;        // 模型中文名称
    /// <summary>
    /// Kept when a row's position cell is empty, since the parser only overwrites it for a
    /// non-empty cell.
    /// </summary>
    public Vector3 Positon = new Vector3(0, 1.5f, 0.8f); // 模型位置
    public Vector3 Rotation = Vector3.zero;
}
