// A stand-in for the game's PHP server: it keeps the users in memory, seeded from users.txt, and
// answers the pages that the scripts ask for (users, top players, new users, tickets, deposits,
// money, winner pictures). Start it with: dotnet run --project stubs/TicketServer -- --port 8085
// [--winner 999], and point the app at it with GAME_SERVER=http://127.0.0.1:8085.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TicketServer
{
    public class User
    {
        public string id, email, password;
        public int tickets, deposit;
        public string money = "0", process = "0";
    }

    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        public readonly List<User> Users = new List<User>();
        /// <summary>The winner flag: 999 shows the winner once per device, 888 lets it show again.</summary>
        public string WinnerFlag;
        public string Url { get; private set; }

        /// <summary>Starts on the loopback port (0: a free one), seeded from users.txt beside the program.</summary>
        public static Server Start(int port, string winnerFlag)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var s = new Server { WinnerFlag = winnerFlag, Url = "http://127.0.0.1:" + port };
            foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "users.txt")))
            {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                var f = line.Split(';');
                s.Users.Add(new User { id = f[0], email = f[1], password = f[2], tickets = int.Parse(f[3]), deposit = int.Parse(f[4]), money = f[5], process = f[6] });
            }
            s.listener.Prefixes.Add(s.Url + "/");
            s.listener.Start();
            new Thread(s.Serve) { IsBackground = true }.Start();
            return s;
        }

        public void Stop() { listener.Close(); }

        public User Find(string id) { lock (gate) return Users.FirstOrDefault(u => u.id == id); }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Console.Error.WriteLine(e); ctx.Response.StatusCode = 500; ctx.Response.Close(); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string page = ctx.Request.Url.AbsolutePath.TrimStart('/');
            Dictionary<string, string> form = ReadForm(ctx.Request);
            byte[] body;
            lock (gate)
            {
                if (page == "unitygetusers.php")
                    body = Text(string.Join(";", new[] { "0", "YOUR_SERVER_KEY", "0", "0", WinnerFlag ?? "0" }
                        .Concat(Users.Select(u => u.id + ";" + u.email + u.password + ";" + u.tickets + ";" + u.deposit))));
                else if (page == "unitytopplayers.php")
                    body = Text(string.Join(";", Users.OrderByDescending(u => u.tickets).Take(20).Select(u => u.email + ";" + u.tickets)));
                else if (page == "unityinsertuser.php")
                {
                    Users.Add(new User { id = form["useridPost"], email = form["useremailPost"], password = form["userpassPost"], tickets = int.Parse(form["userticketsPost"]) });
                    body = Text("ok");
                }
                else if (page == "unitytickets.php")
                {
                    User u = Users.FirstOrDefault(x => form.TryGetValue("useridPost", out var id) && x.id == id);
                    if (u == null) body = Text("no such user");
                    else
                    {
                        if (form.TryGetValue("userticketsPost", out var t) && t != "") u.tickets = int.Parse(t);
                        if (form.TryGetValue("userdepositPost", out var d) && d != "") u.deposit = int.Parse(d);
                        if (form.TryGetValue("usermoneyPost", out var m) && m != "") u.money = m;
                        if (form.TryGetValue("userprocessPost", out var p) && p != "") u.process = p;
                        body = Text("ok");
                    }
                }
                else if (page.EndsWith(".png") && (page.StartsWith("winner") || page == "photo.png"))
                    body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "public", "blank.png"));
                else
                {
                    ctx.Response.StatusCode = 404;
                    body = Text("not found");
                }
            }
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        static byte[] Text(string s) { return Encoding.UTF8.GetBytes(s); }

        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            var form = new Dictionary<string, string>();
            if (!request.HasEntityBody) return form;
            string raw = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (var pair in raw.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        public static void Main(string[] args)
        {
            int port = 8085;
            string winner = "0";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                if (args[i] == "--winner") winner = args[i + 1];
            }
            Server s = Start(port, winner);
            Console.WriteLine("ticket server on " + s.Url + " with " + s.Users.Count + " users; winner flag " + winner);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
