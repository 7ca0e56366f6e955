/*
 * Checks the business access layer without its application database. One test runs the example
 * program and expects each area to fail with a SqlException, which shows each area got as far as
 * the configured server. The other tests call static helpers and small classes directly: password
 * encryption, Zoho URL and scope checks, secret protection, days in a month, date format
 * conversion and the dongle read.
 */
using System;
using System.Diagnostics;
using BusinessAccessLayer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of the business access layer that run without the application database.
    /// </summary>
    public class BusinessAccessLayerTests
    {
        [Fact]
        public void TheExampleReachesTheConfiguredDatabaseFromEachArea()
        {
            // The example is run under Mono as a separate process, and its standard output is read
            // to the end before WaitForExit.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + ConsoleRun.Dir("BusinessAccessLayerExample.exe") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            string output;
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // Each area must print its job name followed by a SqlException, so every area tried to
            // reach the database named in its configuration.
            foreach (string job in new[] { "Employees: active employees", "Calendar: latest holiday", "Reports: organisation levels", "Integrations: Zoho settings" })
                Assert.Contains(job + ": SqlException: ", output);
        }

        [Fact]
        public void EncryptionGivesBackTheTextWithTheSamePasswordOnly()
        {
            // The text holds non-ASCII characters and a space, so the round trip also covers the
            // text encoding.
            string cipher = Encryption.Encrypt("Pwd=ä€ 1", "secret");
            Assert.Equal("Pwd=ä€ 1", Encryption.Decrypt(cipher, "secret"));
            // Decrypt still succeeds when '+' has been turned into spaces, as a URL query would
            // do, and when text follows a comma.
            Assert.Equal("Pwd=ä€ 1", Encryption.Decrypt(cipher.Replace("+", " ") + ",trailing", "secret"));
            // A wrong password must raise an exception rather than return garbled text.
            Assert.ThrowsAny<Exception>(() => Encryption.Decrypt(cipher, "other"));
        }

        [Fact]
        public void ZohoUrlsMustBeHttpsZohoHosts()
        {
            // Surrounding spaces are accepted. Plain http, and hosts that only begin with a Zoho
            // domain, are refused.
            Assert.True(ZohoApiConfigEventData.IsZohoAccountsUrl(" https://accounts.zoho.eu "));
            Assert.False(ZohoApiConfigEventData.IsZohoAccountsUrl("http://accounts.zoho.com"));
            Assert.False(ZohoApiConfigEventData.IsZohoAccountsUrl("https://accounts.zoho.com.example.org"));
            Assert.True(ZohoApiConfigEventData.IsZohoApiUrl("https://people.zoho.com.au/api/forms"));
            Assert.False(ZohoApiConfigEventData.IsZohoApiUrl("https://zoho.com.evil.org"));
            // Null is refused rather than throwing.
            Assert.False(ZohoApiConfigEventData.IsZohoApiUrl(null));
        }

        [Fact]
        public void AScopeIsCoveredByItselfOrByItsAllScope()
        {
            // Scope lists may be separated by commas or semicolons, and names compare without
            // case. An ALL scope covers any action in its own area, so attendance.ALL covers
            // attendance.CREATE.
            Assert.True(ZohoApiConfigEventData.ScopeCovers("ZohoPeople.forms.READ, ZohoPeople.attendance.ALL", "zohopeople.attendance.CREATE"));
            Assert.True(ZohoApiConfigEventData.ScopeCovers("ZohoPeople.forms.READ;ZohoPeople.leave.READ", "ZohoPeople.leave.READ"));
            // An ALL scope for forms does not reach the leave area, and a null list covers
            // nothing.
            Assert.False(ZohoApiConfigEventData.ScopeCovers("ZohoPeople.forms.ALL", "ZohoPeople.leave.READ"));
            Assert.False(ZohoApiConfigEventData.ScopeCovers(null, "ZohoPeople.leave.READ"));
        }

        [Fact]
        public void ProtectedSecretsAreRevealedAndPlainOnesPassThrough()
        {
            // Protect marks its output with EncryptedPrefix, which is how Reveal tells stored
            // ciphertext from an older plain value.
            string stored = ZohoApiConfigEventData.Protect("client-secret");
            Assert.StartsWith(ZohoApiConfigEventData.EncryptedPrefix, stored);
            Assert.DoesNotContain("client-secret", stored);
            Assert.Equal("client-secret", ZohoApiConfigEventData.Reveal(stored));
            Assert.Equal("legacy-secret", ZohoApiConfigEventData.Reveal("legacy-secret"));
            // Reveal returns a plain value unchanged and turns null into an empty string.
            Assert.Equal("", ZohoApiConfigEventData.Reveal(null));
        }

        [Fact]
        public void MonthsHaveTheirNumberOfDays()
        {
            RetrunNumberofDays days = new RetrunNumberofDays();
            // 2028 is a leap year, so February has 29 days. Month 13 gives 0 instead of throwing.
            Assert.Equal(29, days.NumberofDays(2, 2028));
            Assert.Equal(28, days.NumberofDays(2, 2026));
            Assert.Equal(30, days.NumberofDays(11, 2026));
            Assert.Equal(31, days.NumberofDays(12, 2026));
            Assert.Equal(0, days.NumberofDays(13, 2026));
        }

        [Fact]
        public void DatesInTheUsersFormatBecomeDayMonthYear()
        {
            cls_Common common = new cls_Common();
            // The date is read in the user's format and written as dd/MM/yyyy, so 02/13/2026 in
            // MM/dd/yyyy becomes 13/02/2026.
            Assert.Equal("13/02/2026", common.DateConvertion("MM/dd/yyyy", "02/13/2026"));
            Assert.Equal("05/03/2026", common.DateConvertion("dd-MMM-yyyy", "05-Mar-2026"));
            // Text that does not fit the given format throws FormatException. Here 13 cannot be a
            // month.
            Assert.Throws<FormatException>(() => common.DateConvertion("dd/MM/yyyy", "02/13/2026"));
        }

        [Fact]
        public void WithoutADongleTheLicenceReadGivesNoDongleFound()
        {
            // With no dongle attached, the read returns "1".
            Assert.Equal("1", new DongleAuthentication().ReadDongle(0, 100));
        }
    }
}
