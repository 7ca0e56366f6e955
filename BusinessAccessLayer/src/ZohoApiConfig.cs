/*
 * Stores per-module Zoho API settings through one stored procedure, and talks to Zoho's OAuth
 * token endpoint and API hosts. The settings methods build a Hashtable of parameters and hand it
 * with a tag to Run, which adds the tag and calls the data access layer. Secrets are wrapped by
 * Protect before saving and unwrapped by Reveal. The two token methods build a form body for
 * PostToken, which checks the accounts host, posts it, and pulls fields out of the JSON reply into
 * a ZohoTokenResult. CallApi checks the API host, sends a GET with the access token, and reports
 * failures in the same result type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DataAccessLayer;

/// <summary>
/// Holds the outcome of either a token request or an API call. Success is set only after every
/// check passes, and Error holds the reason otherwise, so callers should test Success before
/// reading the other fields.
/// </summary>
public class ZohoTokenResult
{
    public bool   Success;
    public string AccessToken;
    public string RefreshToken;
    public string Scope;
    public string Error;
    public string Body;
}

/// <summary>
/// Zoho API configuration storage per module, plus OAuth token and API request helpers.
/// </summary>
public class ZohoApiConfigEventData
{
    /// <summary>
    /// Marks every value written by Protect, so Reveal can tell protected values from plain ones
    /// stored without it.
    /// </summary>
    public const string EncryptedPrefix = "enc:";

    public Dictionary<string, string> GetSettings()
    {
        // Keys are case-insensitive, so a lookup matches whatever case the stored key uses. If two
        // rows share a ConfigKey, the later row overwrites the earlier one.
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var p      = new Hashtable();
        var ds     = Run("SS", p);

        // With no result table the dictionary comes back empty, and a DBNull value becomes an
        // empty string.
        if (ds.Tables.Count > 0)
            foreach (DataRow dr in ds.Tables[0].Rows)
                result[Convert.ToString(dr["ConfigKey"])] =
                    dr["ConfigValue"] == DBNull.Value ? "" : Convert.ToString(dr["ConfigValue"]);

        return result;
    }

    public DataTable GetModules()
    {
        var ds = Run("SM", new Hashtable());
        // Returns an empty table rather than null when the procedure returns no result set.
        return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
    }

    public void SaveSetting(string key, string value, string empId)
    {
        var p = new Hashtable();
        p.Add("@Key", key);
        p.Add("@Value", value ?? "");
        p.Add("@EmpId", EmpId(empId));
        Run("US", p);
    }

    public void SaveModule(string moduleCode, bool? enabled,
        string clientId, string clientSecret, string refreshToken, string empId)
    {
        var p = new Hashtable();
        p.Add("@ModuleCode", moduleCode);
        // Each optional field is sent as DBNull when it is not supplied, meaning a null flag or
        // blank text. A non-blank secret is trimmed and then wrapped by Protect, so stored secrets
        // carry the prefix.
        p.Add("@IsEnabled", enabled.HasValue ? (object)enabled.Value : DBNull.Value);
        p.Add("@ClientId", !string.IsNullOrWhiteSpace(clientId) ? (object)clientId.Trim() : DBNull.Value);
        p.Add("@ClientSecret", !string.IsNullOrWhiteSpace(clientSecret) ? (object)Protect(clientSecret.Trim()) : DBNull.Value);
        p.Add("@RefreshToken", !string.IsNullOrWhiteSpace(refreshToken) ? (object)Protect(refreshToken.Trim()) : DBNull.Value);
        p.Add("@EmpId", EmpId(empId));
        Run("UM", p);
    }

    public void SaveModuleTokenResult(string moduleCode, string grantedScope, string status)
    {
        var p = new Hashtable();
        p.Add("@ModuleCode", moduleCode);
        p.Add("@GrantedScope", !string.IsNullOrWhiteSpace(grantedScope) ? (object)grantedScope : DBNull.Value);
        // The status is cut to 500 characters, and null becomes an empty string.
        p.Add("@TokenStatus", Trim(status, 500));
        Run("UT", p);
    }

    public void ClearModuleCredentials(string moduleCode, string empId)
    {
        var p = new Hashtable();
        p.Add("@ModuleCode", moduleCode);
        p.Add("@EmpId", EmpId(empId));
        Run("CM", p);
    }

    private DataSet Run(string tag, Hashtable p)
    {
        // Adds @tag to the caller's Hashtable, so each Hashtable can go through Run only once. A
        // second call throws, because Hashtable.Add rejects a duplicate key.
        p.Add("@tag", tag);
        return objDataAccess.GetStoredProcCommand("Proc_TA_ZohoApiConfig", p);
    }

    private static object EmpId(string empId)
    {
        long parsed;
        // For example, "1024" becomes 1024L, while null, "" or "abc" become DBNull.
        return long.TryParse(empId, out parsed) ? (object)parsed : DBNull.Value;
    }

    private static string Trim(string text, int max)
    {
        text = text ?? "";
        // For example, a 600-character text with max 500 keeps its first 500 characters.
        return text.Length > max ? text.Substring(0, max) : text;
    }

    private DataAccess objDataAccess = new DataAccess();

    // ---- secret storage ------------------------------------------------------
    // The app reuses the existing Encryption class. Prefixing the value keeps
    // legacy rows working while allowing us to identify whether a row is stored
    // in protected form.

    public static string Protect(string plain)
    {
        // Reveal strips this prefix again before decrypting.
        return EncryptedPrefix + Encryption.Encrypt(plain, "");
    }

    public static string Reveal(string stored)
    {
        // A value without the prefix, such as an older plain row, is returned unchanged, and null
        // becomes "".
        if (string.IsNullOrEmpty(stored) || !stored.StartsWith(EncryptedPrefix, StringComparison.Ordinal))
            return stored ?? "";
        return Encryption.Decrypt(stored.Substring(EncryptedPrefix.Length), "");
    }

    // ---- OAuth code exchange --------------------------------------------------

    public static bool IsZohoAccountsUrl(string url)
    {
        Uri u;
        // Only absolute https URLs pass, so http or relative input returns false.
        if (!Uri.TryCreate((url ?? "").Trim(), UriKind.Absolute, out u) || u.Scheme != Uri.UriSchemeHttps)
            return false;
        string h = u.Host.ToLowerInvariant();
        // The host must equal one of these regional accounts hosts exactly. Any path is ignored
        // here.
        return Array.IndexOf(new[] { "accounts.zoho.com", "accounts.zoho.eu", "accounts.zoho.in",
            "accounts.zoho.com.au", "accounts.zoho.jp", "accounts.zoho.com.cn",
            "accounts.zoho.sa", "accounts.zohocloud.ca" }, h) >= 0;
    }

    public static bool IsZohoApiUrl(string url)
    {
        Uri u;
        if (!Uri.TryCreate((url ?? "").Trim(), UriKind.Absolute, out u) || u.Scheme != Uri.UriSchemeHttps)
            return false;
        string h = u.Host.ToLowerInvariant();
        // The leading dot means "desk.zoho.eu" matches ".zoho.eu" but the bare "zoho.com" does
        // not.
        foreach (string suffix in new[] { ".zoho.com", ".zoho.eu", ".zoho.in", ".zoho.com.au",
            ".zoho.jp", ".zoho.com.cn", ".zoho.sa", ".zohocloud.ca" })
            if (h.EndsWith(suffix, StringComparison.Ordinal)) return true;
        return false;
    }

    public static bool ScopeCovers(string grantedList, string required)
    {
        // For example, required "ZohoCRM.modules.READ" gives scopeAll "ZohoCRM.modules.ALL", so a
        // grant list "AaaServer.profile.READ,ZohoCRM.modules.ALL" covers it. With no dot, scopeAll
        // equals required.
        int dot = required.LastIndexOf('.');
        string scopeAll = dot > 0 ? required.Substring(0, dot) + ".ALL" : required;
        foreach (string g in (grantedList ?? "").Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            if (string.Equals(g, required, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(g, scopeAll, StringComparison.OrdinalIgnoreCase)) return true;
        return false;
    }

    public ZohoTokenResult ExchangeAuthorizationCode(string accountsUrl, string clientId,
        string clientSecret, string code)
    {
        // Every value is escaped, so characters such as & or = in a secret cannot split the form
        // body.
        return PostToken(accountsUrl,
            "grant_type=authorization_code" +
            "&client_id="     + Uri.EscapeDataString(clientId) +
            "&client_secret=" + Uri.EscapeDataString(clientSecret) +
            "&code="          + Uri.EscapeDataString(code));
    }

    public ZohoTokenResult RefreshAccessToken(string accountsUrl, string clientId,
        string clientSecret, string refreshToken)
    {
        return PostToken(accountsUrl,
            "grant_type=refresh_token" +
            "&client_id="     + Uri.EscapeDataString(clientId) +
            "&client_secret=" + Uri.EscapeDataString(clientSecret) +
            "&refresh_token=" + Uri.EscapeDataString(refreshToken));
    }

    private static ZohoTokenResult PostToken(string accountsUrl, string form)
    {
        var result = new ZohoTokenResult();
        if (!IsZohoAccountsUrl(accountsUrl))
        {
            result.Error = "Accounts URL must be an https Zoho accounts server, e.g. https://accounts.zoho.com.";
            return result;
        }
        string raw;
        try
        {
            // ORs Tls12 into the process-wide setting and keeps the protocols already enabled,
            // which affects every later request in the process.
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls12 | ServicePointManager.SecurityProtocol;
            var req = (HttpWebRequest)WebRequest.Create(accountsUrl.Trim().TrimEnd('/') + "/oauth/v2/token");
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // The timeout is in milliseconds, so 30000 is 30 seconds.
            req.Timeout = 30000;
            byte[] body = Encoding.UTF8.GetBytes(form);
            req.ContentLength = body.Length;
            using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                raw = reader.ReadToEnd();
        }
        catch (WebException ex)
        {
            var http = ex.Response as HttpWebResponse;
            // An HTTP error reports only the status code, and its body is not read. With no
            // response at all, as on a timeout or DNS failure, the exception message is used. The
            // response is closed to release the connection.
            result.Error = http == null ? ex.Message : "HTTP " + (int)http.StatusCode;
            if (ex.Response != null) ex.Response.Close();
            return result;
        }
        // Missing keys become null. Success needs a non-empty access_token; otherwise Error takes
        // Zoho's "error" field or a fixed message.
        result.AccessToken = JsonString(raw, "access_token");
        result.RefreshToken = JsonString(raw, "refresh_token");
        result.Scope = JsonString(raw, "scope");
        if (string.IsNullOrEmpty(result.AccessToken))
        {
            result.Error = JsonString(raw, "error") ?? "Zoho did not return an access token.";
            return result;
        }
        result.Success = true;
        return result;
    }

    // ---- API request ----------------------------------------------------------

    public ZohoTokenResult CallApi(string url, string accessToken)
    {
        var result = new ZohoTokenResult();
        Uri parsed;
        // Only the scheme and authority are checked, and the path and query go to WebRequest
        // unchanged.
        if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out parsed) ||
            !IsZohoApiUrl(parsed.GetLeftPart(UriPartial.Authority)))
        {
            result.Error = "The API URL must be an https Zoho host.";
            return result;
        }
        string raw;
        try
        {
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls12 | ServicePointManager.SecurityProtocol;
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = "application/json";
            req.Timeout = 30000;
            req.Headers["Authorization"] = "Zoho-oauthtoken " + accessToken;
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                raw = reader.ReadToEnd();
        }
        catch (WebException ex)
        {
            var http = ex.Response as HttpWebResponse;
            if (http == null) { result.Error = ex.Message; return result; }
            string body = "";
            // Reading the error body is best effort, and any failure leaves it empty. The message
            // is the status code plus at most 250 characters of body.
            try { using (var r = new StreamReader(http.GetResponseStream(), Encoding.UTF8)) body = r.ReadToEnd(); }
            catch (Exception) { }
            result.Error = "HTTP " + (int)http.StatusCode +
                (body.Length > 0 ? ": " + Trim(body, 250) : "");
            return result;
        }
        // A successful HTTP reply can still report failure. This case-insensitive match looks
        // anywhere in the text for INVALID_OAUTHSCOPE or a "status" of "failure".
        if (Regex.IsMatch(raw, "INVALID_OAUTHSCOPE|\"status\"\\s*:\\s*\"failure\"",
            RegexOptions.IgnoreCase))
        {
            result.Error = Trim(raw, 250);
            return result;
        }
        // The returned body is capped at 700 characters.
        result.Body = Trim(raw, 700);
        result.Success = true;
        return result;
    }

    private static string JsonString(string json, string key)
    {
        // Matches the first "key": "value" pair whose value is a JSON string, allowing escaped
        // characters inside it, which Regex.Unescape then converts. A non-string value returns
        // null, so for {"expires_in":3600} the key "expires_in" gives null.
        Match m = Regex.Match(json, "\"" + Regex.Escape(key) + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
        return m.Success ? Regex.Unescape(m.Groups[1].Value) : null;
    }
}
