// Stand-in for the app's web servers: the user server's store (accounts, candy, purchases, sent SMS
// codes, feedback, portraits), kept as plain files in a folder of the server's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StubServer
{
    public class Purchase
    {
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public string UnlockTime { get; set; }
    }

    public class UserRecord
    {
        public string Phone { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; } = "";
        public string Email { get; set; } = "";
        public string Sex { get; set; } = "";
        public string Birthday { get; set; } = "";
        public string Headphoto { get; set; } = "https://www.selvirel.example/portrait/default.png";
        public int Candy { get; set; }
        public int Correct { get; set; }
        public int Total { get; set; }
        public List<Purchase> Purchases { get; set; } = new List<Purchase>();
        public List<string> Qrcodes { get; set; } = new List<string>();
    }

    public class Feedback
    {
        public string Phone { get; set; }
        public string Device { get; set; }
        public string Contact { get; set; }
        public string Message { get; set; }
    }

    public class StoreData
    {
        public Dictionary<string, UserRecord> Users { get; set; } = new Dictionary<string, UserRecord>();
        public Dictionary<string, string> Codes { get; set; } = new Dictionary<string, string>();
        public List<Feedback> Feedback { get; set; } = new List<Feedback>();
    }

    public static class UserStore
    {
        private static readonly object Gate = new object();
        private static string folder;

        /// <summary>The store's folder: "store" beside the files root unless set (the tests set a fresh one).</summary>
        public static string Folder
        {
            get { lock (Gate) return folder ?? Path.Combine(Path.GetDirectoryName(AppServer.FilesRoot), "store"); }
            set { lock (Gate) folder = value; }
        }

        private static string DataFile { get { return Path.Combine(Folder, "users.json"); } }

        public static string PortraitFile(string name)
        {
            return Path.Combine(Folder, "portraits", Path.GetFileName(name));
        }

        /// <summary>A copy of what the store holds now.</summary>
        public static StoreData Read()
        {
            lock (Gate)
                return File.Exists(DataFile) ? JsonSerializer.Deserialize<StoreData>(File.ReadAllText(DataFile)) : new StoreData();
        }

        /// <summary>Runs a change on the store and writes it back.</summary>
        public static T Change<T>(Func<StoreData, T> change)
        {
            lock (Gate)
            {
                StoreData data = Read();
                T result = change(data);
                Directory.CreateDirectory(Folder);
                File.WriteAllText(DataFile, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
                return result;
            }
        }

        /// <summary>Records a product bought by the user. Nothing in the app buys: only a test calls this.</summary>
        public static void RecordPurchase(string phone, string itemType, string itemName)
        {
            Change(data =>
            {
                data.Users[phone].Purchases.Add(new Purchase { ItemType = itemType, ItemName = itemName, UnlockTime = DateTime.Now.ToString("yyyy-MM-dd") });
                return true;
            });
        }
    }
}
