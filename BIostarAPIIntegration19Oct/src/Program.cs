/*
 * Runs one console session against a local access-control REST server. Main reads a single menu
 * number and starts an async void method; that method signs in with fixed credentials, takes the
 * session ID from the Set-Cookie header, and sends it back as a cookie on later requests.
 * LoginTask, reached from choices 1 and 4, then requests access groups and one page of event-log
 * records and prints each record's datetime. GetUserList signs in the same way and prints either a
 * page of users or one user, depending on its argument. The session ID lives in a shared static
 * field, and AccessGroupsTask and GetLogTask refuse to run until a sign-in has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.IO;
using System.Threading;

using static System.Net.Mime.MediaTypeNames;
using static System.Net.WebRequestMethods;

namespace BIostarAPI_Integration19Oct
{
    class Program
    {
        /// <summary>
        /// Holds the value taken from the bs-cloud-session-id cookie. An empty string means no
        /// sign-in has succeeded yet, which is what AccessGroupsTask and GetLogTask test for, and
        /// every successful sign-in overwrites it.
        /// </summary>
        public static string sessionID = "";
        static void Main(string[] args)
        {
            Console.WriteLine(" Enter the action to be performed     1. Login    2. Get User List    3. Get Particular User  4. Get Log  99. Quit");

            // int.TryParse leaves 0 for non-numeric or empty input. That value, like a number with
            // no matching case such as 5, passes through the switch and the program just waits
            // for a key.
            int.TryParse(Console.ReadLine(), out int menuchoice);
            // Choices 1 and 4 both run LoginTask, which also does the log pull. Choices 2 and 3
            // pass their own number to GetUserList, which treats 2 as the user list and any other
            // value as a single user.
            switch (menuchoice)
            {
                case 1:
                    LoginTask();
                    break;
                case 2:
                    GetUserList(2);
                    break;
                case 3:
                    GetUserList(3);
                    break;
                case 4:
                    LoginTask();
                    break;
                case 99:
                    break;
            }
            // The called methods are async void, so each returns to Main at its first await. This
            // ReadKey keeps the process alive while the HTTP calls finish on pool threads, and a
            // key pressed before they complete ends the program mid-request.
            Console.ReadKey();
        }

        /// <summary>
        /// Clears the shared session ID, then dispatches an option the same way Main does, except
        /// that 4 does nothing. Each called method still signs in on its own.
        /// </summary>
        private static async void Run(int option)
        {
            sessionID = "";
            switch (option)
            {
                case 1:
                    LoginTask();
                    break;
                case 2:
                    GetUserList(2);
                    break;
                case 3:
                    GetUserList(3);
                    break;
                case 4:
                    break;
                case 99:
                    break;
            }
        }

        /// <summary>
        /// Signs in, then handles each Set-Cookie value in turn: it stores the session ID, requests
        /// access groups, requests one page of event-log records and prints each record's datetime.
        /// Results reach the user only through the console. Any exception, such as a cookie header
        /// without the session cookie, is printed, and the method then waits for input.
        /// </summary>
        async static void LoginTask()
        {
            try
            {

                // POST: login
                string resourceAddress = "http://127.0.0.1:8795/v2/login";
                HttpClient httpClient = new HttpClient();
                JavaScriptSerializer serializer = new JavaScriptSerializer();

                HttpResponseMessage httpResponse;
                // The login body is a flat JSON object with string fields name, password and
                // user_id, produced by serializing this dictionary.
                Dictionary<string, string> dicLoginUser = new Dictionary<string, string>();
                dicLoginUser.Add("name", "api_user");
                dicLoginUser.Add("password", "YOUR_PASSWORD");
                dicLoginUser.Add("user_id", "1");

                string jsonLoginUser = serializer.Serialize(dicLoginUser);
                StringContent sc = new StringContent(jsonLoginUser, Encoding.UTF8, "application/json");

                httpResponse = await httpClient.PostAsync(resourceAddress, sc);


                if (httpResponse.IsSuccessStatusCode)
                {
                    MemoryStream responseMemoryStream = new MemoryStream();
                    StreamWriter sw = new StreamWriter(responseMemoryStream);
                    sw.Write(httpResponse.ToString());
                    sw.Flush();
                    // The session arrives only through Set-Cookie. If that header is absent,
                    // nothing else is requested and only a message is printed.
                    bool isSessionIDContained = httpResponse.Headers.Contains("Set-Cookie");
                    if (isSessionIDContained)
                    {
                        var sessionEnum = httpResponse.Headers.GetValues("Set-Cookie");
                        // Each Set-Cookie value is handled separately, so the access-group and log
                        // requests below run once per header value, and sessionID ends up holding
                        // the last value parsed.
                        foreach (var element in sessionEnum)
                        {
                            // Splitting on the cookie name and then on ';' isolates the value:
                            // "bs-cloud-session-id=abc; Path=/" gives "abc; Path=/" at index 1,
                            // then "abc". A header value without the cookie name gives a
                            // one-element array, so index 1 throws IndexOutOfRangeException, which
                            // the outer catch prints.
                            string[] strCookieArr = element.Split(new string[] { "bs-cloud-session-id=" }, StringSplitOptions.None);
                            string[] strCookieArr2 = strCookieArr[1].Split(new string[] { ";" }, StringSplitOptions.None);

                            sessionID = strCookieArr2[0];
                            // GET: access_groups

                            CookieContainer cookieContainer = new CookieContainer();
                            // A new handler with its own CookieContainer makes HttpClient attach
                            // the stored cookie to matching requests. The cookie is registered for
                            // the server root, so every /v2 path used below receives it.
                            HttpClientHandler handler = new HttpClientHandler();
                            handler.CookieContainer = cookieContainer;
                            HttpClient client = new HttpClient(handler);

                            cookieContainer.Add(new Uri("http://127.0.0.1:8795"), new Cookie("bs-cloud-session-id", sessionID));

                            httpResponse = await client.GetAsync("http://127.0.0.1:8795/v2/access_groups");

                            // A failed access-group call is reported but does not stop the log
                            // request that follows.
                            if (httpResponse.IsSuccessStatusCode)
                            {
                                string httpResponsBody = await httpResponse.Content.ReadAsStringAsync();

                            }
                            else
                            {
                                Console.WriteLine("Retrieving Access Groups Failed");
                                Console.WriteLine(httpResponse.ToString());
                            }


                            // POST: event_log/search_more

                            httpClient = new HttpClient(handler);

                            // The client created just above shares the same handler, and therefore
                            // the same cookie container, so the log search also carries the
                            // session cookie.
                            resourceAddress = "http://127.0.0.1:8795/v2/monitoring/event_log/search_more";

                            var startTime = "1970-01-01";
                            var endTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                            DateTime dtLatestLogTime = new DateTime(1970, 1, 1);
                   
                            serializer = new JavaScriptSerializer();
                            endTime = DateTime.UtcNow.ToString("yyyy-MM-dd");
                            // The JSON body is built by string concatenation rather than the
                            // serializer. It has the shape {"datetime":["1970-01-01","<today
                            // yyyy-MM-dd>"],"limit":100,"offset":100}, and only the UTC date part
                            // of now is sent as the end bound.
                            string payload = "{\"datetime\":[\"" + startTime + "\",\"" + endTime + "\"]";
                            payload += ",\"limit\":100";
                            payload += ",\"offset\":100}";
                            
                            sc = new StringContent(payload, Encoding.UTF8, "application/json");

                            httpResponse = await httpClient.PostAsync(resourceAddress, sc);

                            if (httpResponse.IsSuccessStatusCode)
                            {
                                Console.WriteLine("Succeeded to retireve log from " + startTime + " to " + endTime);
                                string httpResponseBody = await httpResponse.Content.ReadAsStringAsync();
                                Console.WriteLine(httpResponseBody);
                                endTime = startTime;

                                // JavaScriptSerializer turns nested JSON objects into
                                // Dictionary<string, object> values, which lets the loop below
                                // cast each element of records to a dictionary. An element that is
                                // not a JSON object would throw InvalidCastException.
                                Dictionary<string, dynamic> logValues = serializer.Deserialize<Dictionary<string, dynamic>>(httpResponseBody);
                                foreach (KeyValuePair<string, dynamic> logElement in logValues)
                                {

                                    if (logElement.Key == "records")
                                    {


                                        foreach (Dictionary<string, dynamic> recordElement in logElement.Value)
                                        {

                                            if (recordElement.ContainsKey("datetime"))
                                            {
                                                Console.Write(recordElement["datetime"]);
                                                // Parsing a value that ends in Z gives a local-time
                                                // DateTime, so the ToUniversalTime call below brings
                                                // it back to UTC before the second is added. For
                                                // example, a newest record at 10:15:30Z makes
                                                // startTime 10:15:31Z.
                                                DateTime dtLogTime = DateTime.Parse(recordElement["datetime"]);
                                                if (dtLogTime > dtLatestLogTime)
                                                {
                                                    dtLatestLogTime = dtLogTime;
                                                    startTime = dtLatestLogTime.ToUniversalTime().AddSeconds(1).ToString("yyyy-MM-ddTHH:mm:ssZ");
                                                }
                                            }
                                        }
                                    }

                                }


                                // Blocks the thread running this continuation for one second
                                // before moving on.
                                Thread.Sleep(1000);



                            }
                            else
                            {
                                Console.WriteLine("Log Retrieval failed from " + startTime + " to " + endTime);
                                Console.WriteLine(httpResponse.ToString());
                                // Leaves the loop over Set-Cookie values, so no further cookie
                                // values are processed, and control falls through to the
                                // Console.Read below.
                                break;
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("Session ID Not Found");
                    }
                }
                else
                {
                    Console.WriteLine("Failed to login");
                    Console.WriteLine(httpResponse.ToString());
                }

                // Blocks this continuation's thread until a character is read. This wait is
                // separate from Main's ReadKey.
                Console.Read();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Console.Read();
            }
        }


        /// <summary>
        /// Lists access groups using the stored session ID instead of signing in. If sessionID is
        /// still empty, it prints a message and returns before any request is made.
        /// </summary>
        static async void AccessGroupsTask()
        {

            if (string.IsNullOrEmpty(sessionID))
            {
                Console.WriteLine("You must log in first!");
                return;
            }

            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = cookieContainer;
            HttpClient client = new HttpClient(handler);

            cookieContainer.Add(new Uri("http://127.0.0.1:8795"), new Cookie("bs-cloud-session-id", sessionID));

            HttpResponseMessage httpResponse = await client.GetAsync("http://127.0.0.1:8795/v2/access_groups");

            if (httpResponse.IsSuccessStatusCode)
            {
                string httpResponsBody = await httpResponse.Content.ReadAsStringAsync();
                Console.WriteLine(httpResponsBody);

            }
            else
            {
                Console.WriteLine("Retrieving Access Groups Failed");
                Console.WriteLine(httpResponse.ToString());
            }
        }

        /// <summary>
        /// Polls the event log up to 1000 times. Each pass asks for records from startTime to the
        /// current UTC time, then moves startTime to one second after the newest record seen, so
        /// later passes ask only for newer records. The first failed response stops the polling.
        /// </summary>
        async static void GetLogTask()
        {

            if (string.IsNullOrEmpty(sessionID))
            {
                Console.WriteLine("You must log in first!");
                return;
            }

            // POST: event_log/search

            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = cookieContainer;
            HttpClient httpClient = new HttpClient(handler);

            HttpClient client = new HttpClient(handler);

            // Both clients above share this handler, so the session cookie added here goes with
            // the log search requests.
            cookieContainer.Add(new Uri("http://127.0.0.1:8795"), new Cookie("bs-cloud-session-id", sessionID));

            string resourceAddress = "http://127.0.0.1:8795/v2/monitoring/event_log/search";

            // Starting at the Unix epoch makes the first request cover the whole log. Both bounds
            // use the format yyyy-MM-ddTHH:mm:ssZ, in UTC.
            var startTime = "1970-01-01T00:00:00Z";
            var endTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"); ;
            DateTime dtLatestLogTime = new DateTime(1970, 1, 1);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            for (int logCallIndex = 0; logCallIndex< 1000; logCallIndex++)
            {
                // The end of the window is refreshed on every pass, so each request reaches up to
                // the moment it is sent.
                endTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                // The body carries only the time window, for example
                // {"datetime":["1970-01-01T00:00:00Z","<now>"]}, with no limit or offset.
                string payload = "{\"datetime\":[\"" + startTime + "\",\"" + endTime + "\"]}";
                StringContent sc = new StringContent(payload, Encoding.UTF8, "application/json");

                HttpResponseMessage httpResponse = await httpClient.PostAsync(resourceAddress, sc);

                if (httpResponse.IsSuccessStatusCode)
                {
                    Console.WriteLine("Succeeded to retireve log from " + startTime + " to " + endTime);
                    string httpResponseBody = await httpResponse.Content.ReadAsStringAsync();
                    Console.WriteLine(httpResponseBody);
                    endTime = startTime;
                    
                    Dictionary<string, dynamic> logValues = serializer.Deserialize<Dictionary<string, dynamic>>(httpResponseBody);
                    foreach (KeyValuePair<string, dynamic> logElement in logValues)
                    {

                        if (logElement.Key == "records")
                        {


                            foreach (Dictionary<string, dynamic> recordElement in logElement.Value)
                            {

                                if (recordElement.ContainsKey("datetime"))
                                {
                                    Console.Write(recordElement["datetime"]);
                                    DateTime dtLogTime = DateTime.Parse(recordElement["datetime"]);
                                    // Only a strictly newer time moves the window. If no record in
                                    // a reply is newer than the newest already seen, startTime
                                    // stays the same and the next pass asks for the same range
                                    // again.
                                    if (dtLogTime > dtLatestLogTime)
                                    {
                                        dtLatestLogTime = dtLogTime;
                                        // Adding one second excludes the newest record from the
                                        // next window. For example, a newest record at 10:15:30Z
                                        // makes the next request start at 10:15:31Z.
                                        startTime = dtLatestLogTime.ToUniversalTime().AddSeconds(1).ToString("yyyy-MM-ddTHH:mm:ssZ");
                                    }
                                }
                            }
                        }

                    }

                    // Spaces the polls one second apart. Thread.Sleep blocks the pool thread
                    // running this continuation rather than yielding it.
                    Thread.Sleep(1000);

                }
                else
                {
                    Console.WriteLine("Log Retrieval failed from " + startTime + " to " + endTime);
                    Console.WriteLine(httpResponse.ToString());
                    // Ends the polling loop at the first non-success status.
                    break;
                }
                
            }

        }

        /// <summary>
        /// Signs in exactly as LoginTask does, which replaces whatever sessionID held. It then
        /// fetches a page of users when getType is 2, or user 2 for any other value, and prints
        /// selected fields to the console.
        /// </summary>
        async static void GetUserList(int getType)
        {

            try
            {
                string resourceAddress = "http://127.0.0.1:8795/v2/login";
                HttpClient httpClient = new HttpClient();
                JavaScriptSerializer serializer = new JavaScriptSerializer();

                HttpResponseMessage httpResponse;
                Dictionary<string, string> dicLoginUser = new Dictionary<string, string>();
                dicLoginUser.Add("name", "api_user");
                dicLoginUser.Add("password", "YOUR_PASSWORD");
                dicLoginUser.Add("user_id", "1");

                string jsonLoginUser = serializer.Serialize(dicLoginUser);
                StringContent sc = new StringContent(jsonLoginUser, Encoding.UTF8, "application/json");

                httpResponse = await httpClient.PostAsync(resourceAddress, sc);


                if (httpResponse.IsSuccessStatusCode)
                {
                    bool isSessionIDContained = httpResponse.Headers.Contains("Set-Cookie");
                    if (isSessionIDContained)
                    {
                        var sessionEnum = httpResponse.Headers.GetValues("Set-Cookie");
                        foreach (var element in sessionEnum)
                        {
                            string[] strCookieArr = element.Split(new string[] { "bs-cloud-session-id=" }, StringSplitOptions.None);
                            string[] strCookieArr2 = strCookieArr[1].Split(new string[] { ";" }, StringSplitOptions.None);

                            sessionID = strCookieArr2[0];

                            CookieContainer cookieContainer = new CookieContainer();
                            HttpClientHandler handler = new HttpClientHandler();
                            handler.CookieContainer = cookieContainer;
                            HttpClient client = new HttpClient(handler);

                            cookieContainer.Add(new Uri("http://127.0.0.1:8795"), new Cookie("bs-cloud-session-id", sessionID));

                            // This client reuses the handler whose container holds the session
                            // cookie, so the user request is sent signed in.
                            httpClient = new HttpClient(handler);

                            int limtation = 100;
                            int offset = 100;
                            // getType 2 requests users with limit=10 and offset=1 in the query
                            // string; every other value requests the fixed path /v2/users/2.
                            if (getType == 2)
                            {
                                resourceAddress = "http://127.0.0.1:8795/v2/users?limit=10&offset=1";

                            }
                            else
                                resourceAddress = "http://127.0.0.1:8795/v2/users/2";
                            serializer = new JavaScriptSerializer();

                            httpResponse = await httpClient.GetAsync(resourceAddress);

                            if (httpResponse.IsSuccessStatusCode)
                            {
                                string httpResponseBody = await httpResponse.Content.ReadAsStringAsync();


                                Dictionary<string, dynamic> logValues = serializer.Deserialize<Dictionary<string, dynamic>>(httpResponseBody);
                                // The list reply keeps its users inside a records array, while the
                                // single-user reply is read by its top-level keys. That is why the
                                // two branches below walk the same dictionary in different ways.
                                foreach (KeyValuePair<string, dynamic> logElement in logValues)
                                {

                                    if (getType == 2)
                                    {
                                        if (logElement.Key == "records")
                                        {



                                            foreach (Dictionary<string, dynamic> item in logElement.Value)
                                            {

                                                Console.WriteLine();


                                                // Each field is printed only when its key is
                                                // present, always in the order id, name, email,
                                                // group, phone, separated by tabs, and each user is
                                                // followed by a separator line.
                                                if (item.ContainsKey("user_id"))
                                                {
                                                    Console.Write("User IDs:" + item["user_id"]);
                                                    Console.Write("\t");
                                                }
                                                if (item.ContainsKey("name"))
                                                {
                                                    Console.Write("User Name:" + item["name"]);
                                                    Console.Write("\t");
                                                }
                                                if (item.ContainsKey("email"))
                                                {
                                                    Console.Write("Email:" + item["email"]);
                                                    Console.Write("\t");
                                                }

                                                if (item.ContainsKey("user_group"))
                                                {
                                                    // user_group is a nested JSON object and arrives as
                                                    // a dictionary. A null user_group throws
                                                    // NullReferenceException at the id lookup, and a
                                                    // missing id or name key throws
                                                    // KeyNotFoundException; both are printed by the
                                                    // catch below.
                                                    Dictionary<string, dynamic> user_group_Items = item["user_group"];
                                                    Console.Write("User group id:" + user_group_Items["id"]);
                                                    Console.Write("\t");
                                                    Console.Write("User group Name:" + user_group_Items["name"]);
                                                    Console.Write("\t");

                                                }
                                                if (item.ContainsKey("phone_number"))
                                                {
                                                    Console.Write("phone_number:" + item["phone_number"]);
                                                }


                                                Console.WriteLine();
                                                Console.WriteLine("**************************************************************************************************************************************************************************");

                                            }

                                        }
                                    }
                                    else
                                    {

                                        // Output follows the order in which the dictionary
                                        // enumerates its keys. The separator line is printed right
                                        // after name, so it ends the block only when name comes
                                        // after user_id and email.
                                        if (logElement.Key == "user_id")
                                        {
                                            Console.WriteLine();
                                            Console.Write("User IDs:" + logElement.Value);
                                            Console.Write("\t");
                                        }
                                        if (logElement.Key == "email")
                                        {
                                            Console.Write("Email:" + logElement.Value);
                                            Console.Write("\t");
                                        }
                                        if (logElement.Key == "name")
                                        {
                                            Console.Write("User Name:" + logElement.Value);
                                            Console.Write("\t");
                                            Console.WriteLine();
                                            Console.WriteLine("**************************************************************************************************************************************************************************");
                                        }
                                    }
                                }




                            }
                            else
                            {
                                Console.WriteLine("Device Retrieval failed");
                                Console.WriteLine(httpResponse.ToString());
                                // Stops processing further Set-Cookie values after the first
                                // failed user request.
                                break;
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("Session ID Not Found");
                    }
                }
                else
                {
                    Console.WriteLine("Failed to login");
                    Console.WriteLine(httpResponse.ToString());
                }


            }
            catch (Exception ex)
            {
                // Any failure, including a malformed cookie header or an unexpected reply shape,
                // is printed here, and the method then waits for a character.
                Console.WriteLine(ex.ToString());
                Console.Read();
            }
        }
    }
}
