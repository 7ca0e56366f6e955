/*
 * Drives program 002 as a user would at its menu, through ConsoleRun. Each test that needs the
 * access-control server starts AccessControlServer.exe with a JSON data file, waits for it on port
 * 8795, types one menu choice and collects the console text until a test-specific condition holds.
 * The server is then killed even if the run throws. The assertions look only at that collected
 * text. The non-numeric choice test starts no server and checks only the menu and the absence of
 * an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs 002 from its own Main against the access-control stand-in, one menu choice a test.
    /// </summary>
    public class AccessControlTests
    {
        const string Program002 = "BIostarAPIIntegration19Oct.exe";

        /// <summary>
        /// The data file path is quoted so a temp path with spaces reaches the server as one
        /// argument. The default file is the one copied beside the tests.
        /// </summary>
        static string Run(string choice, Func<string, bool> done, string dataFile = "accesscontrol-data.json")
        {
            using (Process server = ConsoleRun.Start("AccessControlServer.exe", "\"" + ConsoleRun.Dir(dataFile) + "\""))
            {
                try
                {
                    // WaitForPort gives up silently after about ten seconds, so a server that
                    // never starts shows up later as a failed assertion rather than here.
                    ConsoleRun.WaitForPort(8795);
                    return ConsoleRun.Type(Program002, choice, done);
                }
                finally
                {
                    // Killing and then waiting for exit frees port 8795 before the next test
                    // starts its own server.
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        [Fact]
        public void SignInPullsTheEventLogPageAndPrintsEachDatetime()
        {
            // 002 asks for limit 100 from offset 100: of the stand-in's 105 events, 101 to 105 come back.
            string output = Run("1", o => o.Contains("\"id\":\"105\""));
            Assert.Contains("Succeeded to retireve log from 1970-01-01 to ", output);
            Assert.Contains("2026-11-27T08:02:00.00Z2026-11-27T11:03:00.00Z2026-11-27T14:04:00.00Z2026-11-27T17:05:00.00Z2026-11-28T08:06:00.00Z", output);
            Assert.DoesNotContain("\"id\":\"100\"", output);
        }

        [Fact]
        public void UserListPrintsAPageOfUsersWithTheirFields()
        {
            // The wait ends once the last user's name and phone number have both appeared. The
            // assertions then check that the page starts after user 1.
            string output = Run("2", o => o.Contains("Meera Iyer") && o.Contains("0100000004"));
            Assert.Contains("User IDs:2\tUser Name:Asha Menon\tEmail:asha@example.com\tUser group id:1\tUser group Name:All Users\tphone_number:0100000002", output);
            Assert.Contains("User IDs:4\tUser Name:Meera Iyer", output);
            Assert.DoesNotContain("User IDs:1", output);
        }

        [Fact]
        public void ParticularUserPrintsUserTwo()
        {
            // The run is treated as finished when a row of asterisks appears in the output.
            string output = Run("3", o => o.Contains("*****"));
            Assert.Contains("User IDs:2\tEmail:asha@example.com\tUser Name:Asha Menon", output);
            Assert.DoesNotContain("Ravi Kumar", output);
        }

        [Fact]
        public void AChoiceThatIsNoNumberWaitsForAKeyLikeAnUnknownNumber()
        {
            // With no server started, the condition is true at once, so Type only presses Enter to
            // leave. The output must still hold the full menu and no exception text.
            string output = ConsoleRun.Type(Program002, "x", o => true);
            Assert.Contains("99. Quit", output);
            Assert.DoesNotContain("Exception", output);
        }

        [Fact]
        public void AWrongSignInIsReported()
        {
            // A fresh data file whose only login has a different password, so the sign-in under
            // choice 4 is refused with 401.
            string dataFile = Path.Combine(Path.GetTempPath(), "accesscontrol-wrong-password.json");
            File.WriteAllText(dataFile, "{\"logins\":[{\"name\":\"api_user\",\"password\":\"another\"}],\"access_groups\":[],\"users\":[],\"events\":[]}");
            string output = Run("4", o => o.Contains("Failed to login"), dataFile);
            Assert.Contains("Failed to login", output);
            Assert.Contains("StatusCode: 401", output);
        }
    }
}
