/*
 * STAND-IN: a plain stand-in for the access-control REST server that 002 talks to (a server that
 * cannot be had here). It listens on http://127.0.0.1:8795/, signs users in from its data file,
 * hands out a bs-cloud-session-id cookie, refuses every other request without that cookie, and
 * answers the paths 002 calls with users, access groups and events read from the data file and
 * filtered by the request (datetime window, limit, offset, id).
 * Usage: mono AccessControlServer.exe [data file]   (default: accesscontrol-data.json beside it)
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace AccessControlServer
{
    class Program
    {
        static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        static readonly HashSet<string> sessions = new HashSet<string>();
        static Dictionary<string, object> data;

        static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accesscontrol-data.json");
            data = serializer.Deserialize<Dictionary<string, object>>(File.ReadAllText(dataFile));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8795/");
            listener.Start();
            Console.WriteLine("Access-control stand-in listening on http://127.0.0.1:8795/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string body;
                try
                {
                    body = Answer(context.Request, context.Response, ref status);
                }
                catch (Exception ex)
                {
                    status = 400;
                    body = serializer.Serialize(new Dictionary<string, object> { { "message", ex.Message } });
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Answer(HttpListenerRequest request, HttpListenerResponse response, ref int status)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string requestBody = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (request.HttpMethod == "POST" && path == "/v2/login")
            {
                Dictionary<string, object> login = serializer.Deserialize<Dictionary<string, object>>(requestBody);
                bool known = List("logins").Any(u => Equals(u["name"], login["name"]) && Equals(u["password"], login["password"]));
                if (!known)
                {
                    status = 401;
                    return Message("Login failed");
                }
                string sessionId = Guid.NewGuid().ToString("N");
                lock (sessions) sessions.Add(sessionId);
                response.AddHeader("Set-Cookie", "bs-cloud-session-id=" + sessionId + "; Path=/");
                return serializer.Serialize(new Dictionary<string, object> { { "User", new Dictionary<string, object> { { "name", login["name"] } } } });
            }
            Cookie cookie = request.Cookies["bs-cloud-session-id"];
            bool signedIn;
            lock (sessions) signedIn = cookie != null && sessions.Contains(cookie.Value);
            if (!signedIn)
            {
                status = 401;
                return Message("Login required");
            }
            if (request.HttpMethod == "GET" && path == "/v2/access_groups")
                return Records(List("access_groups"));
            if (request.HttpMethod == "POST" && (path == "/v2/monitoring/event_log/search_more" || path == "/v2/monitoring/event_log/search"))
            {
                Dictionary<string, object> search = serializer.Deserialize<Dictionary<string, object>>(requestBody);
                IEnumerable<Dictionary<string, object>> events = List("events");
                if (search.ContainsKey("datetime"))
                {
                    ArrayList window = (ArrayList)search["datetime"];
                    DateTime from = ParseUtc((string)window[0]), to = ParseUtc((string)window[1]);
                    events = events.Where(e => ParseUtc((string)e["datetime"]) >= from && ParseUtc((string)e["datetime"]) <= to);
                }
                return Records(Page(events, search.ContainsKey("offset") ? search["offset"] : null, search.ContainsKey("limit") ? search["limit"] : null));
            }
            if (request.HttpMethod == "GET" && path == "/v2/users")
                return Records(Page(List("users"), request.QueryString["offset"], request.QueryString["limit"]));
            if (request.HttpMethod == "GET" && path.StartsWith("/v2/users/"))
            {
                string id = path.Substring("/v2/users/".Length);
                Dictionary<string, object> user = List("users").FirstOrDefault(u => Convert.ToString(u["user_id"]) == id);
                if (user != null)
                    return serializer.Serialize(user);
                status = 404;
                return Message("User not found");
            }
            status = 404;
            return Message("Unknown path");
        }

        static IEnumerable<Dictionary<string, object>> List(string name)
        {
            return ((ArrayList)data[name]).Cast<Dictionary<string, object>>();
        }

        static IEnumerable<Dictionary<string, object>> Page(IEnumerable<Dictionary<string, object>> rows, object offset, object limit)
        {
            if (offset != null)
                rows = rows.Skip(Convert.ToInt32(offset));
            if (limit != null)
                rows = rows.Take(Convert.ToInt32(limit));
            return rows;
        }

        static DateTime ParseUtc(string value)
        {
            return DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
        }

        static string Records(IEnumerable<Dictionary<string, object>> rows)
        {
            List<Dictionary<string, object>> list = rows.ToList();
            return serializer.Serialize(new Dictionary<string, object> { { "total", list.Count }, { "records", list } });
        }

        static string Message(string text)
        {
            return serializer.Serialize(new Dictionary<string, object> { { "message", text } });
        }
    }
}
