// Stand-in for the game's server (it can't be had), written from the calls that ApiController
// makes. It keeps what it is sent while it runs:
//   GET /{token}         the user's UserActivity; "/" answers for the user it was started as
//   PUT /{token}/grade   an ActivityResultGrade: the grade and state of the user's activity
//   PUT /{token}/user_log the user's progress, kept as the activity's logUnity
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public sealed class GameServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly JObject data;
    readonly object gate = new object();
    Thread thread;

    /// <summary>The name or token of the user that a call without a token answers for.</summary>
    public string User { get; set; }
    public Action<string> Log = Console.WriteLine;

    public GameServer(string dataFile, string user, int port = 3000)
    {
        data = JObject.Parse(File.ReadAllText(dataFile));
        User = user;
        listener.Prefixes.Add("http://localhost:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        thread = new Thread(Serve) { IsBackground = true };
        thread.Start();
    }

    public void Dispose()
    {
        try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch (Exception) { return; }
            try { Handle(ctx); }
            catch (Exception e) { Log("server: " + e.Message); Reply(ctx, 500, ""); }
        }
    }

    JObject Teacher => (JObject)data["teacher"];
    System.Collections.Generic.IEnumerable<JObject> Students => data["classes"].SelectMany(c => c["students"]).Cast<JObject>();

    /// <summary>The teacher or student with this token, or whose name it is.</summary>
    JObject Find(string key)
    {
        if (key == null) return null;
        return new[] { Teacher }.Concat(Students).FirstOrDefault(u => (string)u["token"] == key || string.Equals((string)u["name"], key, StringComparison.OrdinalIgnoreCase));
    }

    void Handle(HttpListenerContext ctx)
    {
        var parts = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
        string body;
        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        lock (gate)
        {
            var user = Find(parts[0].Length == 0 ? User : parts[0]);
            if (user == null) { Reply(ctx, 404, ""); return; }
            var result = (JObject)user["activityResult"];
            if (ctx.Request.HttpMethod == "GET" && parts.Length == 1)
            {
                Reply(ctx, 200, Activity(user).ToString(Formatting.None));
            }
            else if (ctx.Request.HttpMethod == "PUT" && parts.Length == 2 && parts[1] == "grade")
            {
                var grade = JObject.Parse(body);
                result["state"] = grade["state"];
                result["correctionGrade"] = grade["correctionGrade"];
                result["endDate"] = DateTime.Now.ToString("dd/MM/yyyy H:mm:ss");
                Log($"grade of {user["name"]}: {grade["correctionGrade"]} (state {grade["state"]})");
                Reply(ctx, 200, "");
            }
            else if (ctx.Request.HttpMethod == "PUT" && parts.Length == 2 && parts[1] == "user_log")
            {
                result["logUnity"] = body;
                Log($"progress of {user["name"]}: {body}");
                Reply(ctx, 200, "");
            }
            else Reply(ctx, 404, "");
        }
    }

    /// <summary>A UserActivity: a student gets student; the teacher gets teacher and the report of the classes.</summary>
    JObject Activity(JObject user)
    {
        var a = new JObject();
        if (user == Teacher)
        {
            a["teacher"] = Without(user, "token", "activityResult");
            a["report"] = new JArray(data["classes"].Select(c =>
            {
                var k = (JObject)c.DeepClone();
                k["students"] = new JArray(c["students"].Select(s => Student((JObject)s, (JObject)c)));
                return k;
            }));
        }
        else
        {
            var cls = data["classes"].First(c => c["students"].Contains(user));
            a["student"] = Student(user, (JObject)cls);
        }
        a["activityResult"] = user["activityResult"].DeepClone();
        a["access_token"] = user["token"];
        return a;
    }

    static JObject Student(JObject s, JObject cls)
    {
        var o = Without(s, "token");
        o["stage"] = cls["stage"];
        o["course"] = cls["course"];
        o["classroom"] = cls["classroom"];
        return o;
    }

    static JObject Without(JObject o, params string[] keys)
    {
        var c = (JObject)o.DeepClone();
        foreach (var k in keys) c.Remove(k);
        return c;
    }

    static void Reply(HttpListenerContext ctx, int status, string text)
    {
        var bytes = Encoding.UTF8.GetBytes(text);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }
}
