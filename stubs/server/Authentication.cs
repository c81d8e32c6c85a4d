// Stand-in for the app's licence server: the activation of a scanned product code (POST /Authentication).
// A licence server is not rebuilt: this one refuses every code, in the JSON that the app reads.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;

namespace StubServer
{
    public static class Authentication
    {
        // Answers {"sccess":"false","message":...} whatever the form's id and deviceid.
        public static void Post(HttpListenerContext context)
        {
            Dictionary<string, string> answer = new Dictionary<string, string>();
            answer["sccess"] = "false";
            answer["message"] = "激活码无效";
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            AppServer.Send(context, 200, "application/json; charset=utf-8", body);
        }
    }
}
