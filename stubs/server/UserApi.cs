// Stand-in for the app's web servers: the user server (POST /index.aspx, the actions that
// ConnectionToolPro sends), the SMS code (POST /Index.aspx on 8081), the portrait upload
// (POST /UploadFile.aspx) and the stored portraits (GET /portrait/...). The fields come encrypted and
// signed as the app sends them; they are read with the app's own Hash routines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

namespace StubServer
{
    public static class UserApi
    {
        // The fields each action signs, in the order the app signs them (names lower-cased in the sign).
        private static readonly Dictionary<string, string[]> Signed = new Dictionary<string, string[]>
        {
            { "login", new[] { "action", "phone", "userpwd" } },
            { "register", new[] { "action", "phone", "userpwd" } },
            { "forgetpwd", new[] { "action", "phone", "userpwd" } },
            { "isexistphone", new[] { "action", "phone" } },
            { "getuser", new[] { "action", "phone" } },
            { "modifyuser", new[] { "action", "phone" } },
            { "getusercandy", new[] { "action", "phone" } },
            { "getrank", new[] { "action", "phone" } },
            { "feedback", new[] { "action", "phone" } },
            { "getpurchaseitem", new[] { "action", "phone" } },
            { "getrecentversion", new[] { "action" } },
            { "modifypwd", new[] { "action", "phone", "oldpwd", "newpwd" } },
            { "recorduserqrcode", new[] { "action", "phone", "apptype", "qrcode" } },
            { "updateusercandy", new[] { "action", "phone", "candyCount", "annserCorrectNum", "annserTotalNum", "isRankList", "appType" } },
        };

        public static void Post(HttpListenerContext context)
        {
            Dictionary<string, string> form = Decrypt(AppServer.ReadForm(context.Request));
            string action = Field(form, "action");
            Dictionary<string, object> answer;
            if (!Signed.ContainsKey(action))
                answer = Fail("-99", "不支持的请求");
            else if (!SignOk(form, Signed[action]))
                answer = Fail("1002", "签名错误");
            else
                answer = UserStore.Change(data => Answer(data, action, form));
            Send(context, answer);
        }

        private static Dictionary<string, object> Answer(StoreData data, string action, Dictionary<string, string> form)
        {
            string phone = Field(form, "phone");
            UserRecord user;
            data.Users.TryGetValue(phone, out user);
            switch (action)
            {
                case "isexistphone":
                    return Ok("isexistphone", user == null ? "0" : "1");
                case "register":
                    if (user != null)
                        return Fail("1004", "手机号已注册");
                    data.Users[phone] = new UserRecord { Phone = phone, Password = Field(form, "userpwd") };
                    return Ok();
                case "getrank":
                    return Rank(data, user);
                case "getrecentversion":
                    return Version(Field(form, "appname"));
                case "feedback":
                    data.Feedback.Add(new Feedback { Phone = phone, Device = Field(form, "deviceinfo"), Contact = Field(form, "contact"), Message = Field(form, "feedbackmsg") });
                    return Ok();
            }
            if (user == null)
                return Fail("1003", "用户不存在");
            switch (action)
            {
                case "login":
                    return user.Password == Field(form, "userpwd") ? Ok() : Fail("1004", "用户名或密码错误");
                case "forgetpwd":
                    user.Password = Field(form, "userpwd");
                    return Ok();
                case "modifypwd":
                    if (user.Password != Field(form, "oldpwd"))
                        return Fail("1006", "旧密码错误");
                    user.Password = Field(form, "newpwd");
                    return Ok();
                case "getuser":
                    return Ok("userinfo", new Dictionary<string, string>
                    {
                        { "nickname", user.Nickname }, { "email", user.Email }, { "sex", user.Sex },
                        { "birthday", user.Birthday }, { "headphoto", user.Headphoto },
                    });
                case "modifyuser":
                    return ModifyUser(user, form);
                case "getusercandy":
                    return Ok("usercandy", new Dictionary<string, string> { { "candytotalcount", user.Candy.ToString() } });
                case "updateusercandy":
                    int candy, correct, total;
                    if (!int.TryParse(Field(form, "candyCount"), out candy) || !int.TryParse(Field(form, "annserCorrectNum"), out correct)
                        || !int.TryParse(Field(form, "annserTotalNum"), out total))
                        return Fail("1001", "参数错误");
                    user.Candy += candy;
                    user.Correct += correct;
                    user.Total += total;
                    return Ok();
                case "getpurchaseitem":
                    return Ok("purchaseitem", user.Purchases.Select(p => new Dictionary<string, string>
                    {
                        { "itemType", p.ItemType }, { "itemName", p.ItemName }, { "unlockTime", p.UnlockTime },
                    }).ToList());
                default: // recorduserqrcode
                    user.Qrcodes.Add(Field(form, "apptype") + "," + Field(form, "qrcode"));
                    return Ok();
            }
        }

        // The birthday is kept as a date: the app sends "Y.M.D", the store answers "yyyy-MM-dd".
        private static Dictionary<string, object> ModifyUser(UserRecord user, Dictionary<string, string> form)
        {
            string birthday = Field(form, "birthday");
            if (birthday.Length > 0)
            {
                string[] parts = birthday.Split('.', '-');
                int year, month, day;
                if (parts.Length != 3 || !int.TryParse(parts[0], out year) || !int.TryParse(parts[1], out month) || !int.TryParse(parts[2], out day)
                    || year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
                    return Fail("1001", "生日格式错误");
                birthday = new DateTime(year, month, day).ToString("yyyy-MM-dd");
            }
            user.Nickname = Field(form, "nickname");
            user.Email = Field(form, "email");
            user.Birthday = birthday;
            user.Sex = Field(form, "sex");
            if (Field(form, "headphoto").Length > 0)
                user.Headphoto = Field(form, "headphoto");
            return Ok();
        }

        // The users by candy, most first; the asking user's place among them.
        private static Dictionary<string, object> Rank(StoreData data, UserRecord user)
        {
            List<UserRecord> ranked = data.Users.Values.OrderByDescending(u => u.Candy).ToList();
            Dictionary<string, object> answer = Ok();
            answer["userranknum"] = user == null ? "" : (ranked.FindIndex(u => u.Phone == user.Phone) + 1).ToString();
            answer["usercandycount"] = user == null ? "0" : user.Candy.ToString();
            answer["ranklist"] = ranked.Take(50).Select((u, i) => new Dictionary<string, string>
            {
                { "nickname", u.Nickname }, { "phone", u.Phone }, { "ranknum", (i + 1).ToString() },
                { "candycount", u.Candy.ToString() }, { "correctrate", (u.Total == 0 ? 0 : u.Correct * 100 / u.Total).ToString() },
            }).ToList();
            return answer;
        }

        // The newest version of the named app, from files/appupdate/versions.txt (lines "name,version,url").
        private static Dictionary<string, object> Version(string appname)
        {
            string versions = Path.Combine(AppServer.FilesRoot, "appupdate", "versions.txt");
            foreach (string line in File.Exists(versions) ? File.ReadAllLines(versions) : new string[0])
            {
                string[] fields = line.Split(',', 3);
                if (fields.Length == 3 && fields[0] == appname)
                {
                    Dictionary<string, object> answer = Ok("versionno", fields[1]);
                    answer["appurl"] = fields[2];
                    return answer;
                }
            }
            return Fail("1003", "没有该应用");
        }

        // The SMS code: the server makes a code for the phone, keeps it and answers it.
        public static void SendCode(HttpListenerContext context)
        {
            Dictionary<string, string> form = Decrypt(AppServer.ReadForm(context.Request));
            string phone = Field(form, "phone");
            Dictionary<string, object> answer;
            if (Field(form, "action") != "sendcode")
                answer = Fail("-99", "不支持的请求");
            else if (phone.Length == 0 || !SignOk(form, new[] { "action", "phone" }))
                answer = Fail("1002", "签名错误");
            else
            {
                // No SMS goes out here: the six-digit code is kept in the store under the phone
                // and also sent back in the JSON answer, where the caller can read it.
                string code = Random.Shared.Next(100000, 1000000).ToString();
                UserStore.Change(data => data.Codes[phone] = code);
                answer = Ok("msg", "发送成功");
                answer["code"] = code;
            }
            if (!answer.ContainsKey("code"))
                answer["code"] = null;
            Send(context, answer);
        }

        // The portrait upload: the query names the phone and file, the body is the image in base64.
        public static void Upload(HttpListenerContext context)
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            var fields = HttpUtility.ParseQueryString(context.Request.Url.Query);
            foreach (string key in fields.AllKeys)
                query[key] = key == "sign" ? fields[key].Replace(' ', '+') : Hash.DecryptDES(fields[key].Replace(' ', '+'));
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            string phone = Field(query, "phone"), filename = Path.GetFileName(Field(query, "filename"));
            byte[] image = null;
            try { image = Convert.FromBase64String(body); } catch (FormatException) { }
            Dictionary<string, object> answer;
            if (!SignOk(query, new[] { "phone", "filename" }) || filename.Length == 0 || image == null)
                answer = Fail("1002", "签名错误");
            else
                answer = UserStore.Change(data =>
                {
                    UserRecord user;
                    if (!data.Users.TryGetValue(phone, out user))
                        return Fail("1003", "用户不存在");
                    Directory.CreateDirectory(Path.GetDirectoryName(UserStore.PortraitFile(filename)));
                    File.WriteAllBytes(UserStore.PortraitFile(filename), image);
                    user.Headphoto = "https://www.selvirel.example/portrait/" + filename;
                    return Ok();
                });
            Send(context, answer);
        }

        public static void Portrait(HttpListenerContext context)
        {
            // An uploaded portrait, else the server's own (the blank default of a new account).
            string file = UserStore.PortraitFile(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
            if (!File.Exists(file))
                file = Path.Combine(AppServer.FilesRoot, "portrait", Path.GetFileName(file));
            if (File.Exists(file))
                AppServer.Send(context, 200, "image/png", File.ReadAllBytes(file));
            else
                AppServer.NotFound(context);
        }

        private static Dictionary<string, string> Decrypt(Dictionary<string, string> form)
        {
            return form.ToDictionary(f => f.Key, f => f.Key == "sign" ? f.Value : Hash.DecryptDES(f.Value));
        }

        // The sign is the DES of the MD5 of "name=value&..." over the signed fields, as the app makes it.
        private static bool SignOk(Dictionary<string, string> form, string[] fields)
        {
            string signed = string.Join("&", fields.Select(f => f.ToLowerInvariant() + "=" + Field(form, f)));
            return Field(form, "sign").Length > 0 && Hash.DecryptDES(Field(form, "sign")) == Hash.GetMd5Hash(signed);
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) && value != null ? value : "";
        }

        private static Dictionary<string, object> Ok(string key = null, object value = null)
        {
            // What the answer carries comes second: the app reads getusercandy's by position.
            Dictionary<string, object> answer = new Dictionary<string, object> { { "id", "100" } };
            if (key != null)
                answer[key] = value;
            if (!answer.ContainsKey("msg"))
                answer["msg"] = "成功";
            return answer;
        }

        private static Dictionary<string, object> Fail(string id, string msg)
        {
            return new Dictionary<string, object> { { "id", id }, { "msg", msg } };
        }

        private static void Send(HttpListenerContext context, Dictionary<string, object> answer)
        {
            AppServer.Send(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer)));
        }
    }
}
