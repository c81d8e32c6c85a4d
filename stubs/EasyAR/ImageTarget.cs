// Stand-in for the EasyAR SDK (EasyAR 1.x): Target, ImageTarget and StorageType, read from the EasyAR target-list JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace EasyAR
{
    /// <summary>Where a path lies. Automatic and DATAROOT are named by the code, not by the SDK's documentation.</summary>
    public enum StorageType { App, Assets, Absolute, Json, Automatic, DATAROOT }

    public class Target
    {
        static int nextId;

        public int Id { get; } = ++nextId;
        public string Name { get; internal set; }
        public bool IsValid { get { return !string.IsNullOrEmpty(Name); } }

        /// <summary>An absolute path is taken as it is; a relative one lies under StreamingAssets for Assets, under the persistent data folder otherwise.</summary>
        internal static string Resolve(string path, StorageType storage)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path)) return path;
            return Path.Combine(storage == StorageType.Assets ? Application.streamingAssetsPath : Application.persistentDataPath, path);
        }
    }

    public class ImageTarget : Target
    {
        public Vector2 Size { get; internal set; }

        /// <summary>Reads {"images":[{"image":..,"name":..,"size":[w,h],"uid":..}]}; a missing or unreadable file gives an empty list.</summary>
        public static List<Target> LoadListFromJsonFile(string path, StorageType storageType)
        {
            var list = new List<Target>();
            string file = Resolve(path, storageType);
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return list;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    if (!doc.RootElement.TryGetProperty("images", out JsonElement images) || images.ValueKind != JsonValueKind.Array) return list;
                    foreach (JsonElement image in images.EnumerateArray())
                    {
                        var target = new ImageTarget();
                        if (image.TryGetProperty("name", out JsonElement name) && name.ValueKind == JsonValueKind.String) target.Name = name.GetString();
                        if (image.TryGetProperty("size", out JsonElement size) && size.ValueKind == JsonValueKind.Array && size.GetArrayLength() >= 2)
                            target.Size = new Vector2(size[0].GetSingle(), size[1].GetSingle());
                        list.Add(target);
                    }
                }
            }
            catch (Exception ex) when (ex is JsonException || ex is InvalidOperationException || ex is FormatException || ex is IOException)
            {
                Debug.LogError("EasyAR: cannot read target list " + file + ": " + ex.Message);
            }
            return list;
        }
    }
}
