/*
 * Gives each test its own HttpClient and cookie jar, so one instance acts as one user of the site
 * at Root. Every request goes through Send, which blocks on the call and keeps the status, the
 * final URL after redirects and the body in public fields. Later steps such as PostBack, Inputs on
 * Html and Cookie read that last page. PostBack makes a WebForms round trip: it gets the page,
 * scrapes its fields, overrides some and posts them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace MisaZo.Tests
{
    /// <summary>A cookie-keeping client for the running site (started by scripts/test), with WebForms postbacks.</summary>
    public class Browser
    {
        /// <summary>
        /// Relative paths given to Get and Post resolve against this base, so it needs its trailing
        /// slash or the last segment would be replaced.
        /// </summary>
        public static readonly string Root = Environment.GetEnvironmentVariable("MISAZO_URL") ?? "http://127.0.0.1:8085/";
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient http;
        public string Html = "";
        public HttpStatusCode Status;
        public Uri Url;

        public Browser()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(Root), Timeout = TimeSpan.FromMinutes(3) };
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        public string Post(string path, IDictionary<string, string> fields)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(fields) });
        }

        /// <summary>Loads the page, keeps every input value it holds (view state too), lays the given fields over them and posts it back.</summary>
        public string PostBack(string path, IDictionary<string, string> fields)
        {
            Get(path);
            var form = Inputs(Html);
            foreach (var f in fields) form[f.Key] = f.Value;
            // Posting to Url.PathAndQuery keeps any redirect the GET followed. The given fields
            // replace scraped values or add new ones, such as the name of the button being
            // clicked.
            return Post(Url.PathAndQuery, form);
        }

        /// <summary>
        /// Regex scraping: submit, button, image and file inputs and unchecked boxes are left out,
        /// and a later field with the same name overwrites an earlier one.
        /// </summary>
        public static Dictionary<string, string> Inputs(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "file") continue;
                // Quoted values are removed before looking for checked, so a value containing that
                // word does not count as the attribute.
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(Regex.Replace(m.Value, "\"[^\"]*\"|'[^']*'", ""), "\\bchecked\\b", RegexOptions.IgnoreCase)) continue;
                // A checked box without a value posts on; any other input without a value posts an
                // empty string.
                form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(html, "<select\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                // Matches selected either before or after value, and only one group succeeds, so
                // joining both yields the value. Without a selected option the first option is
                // used, and a select with no valued option is skipped.
                var sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                var first = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                var v = sel.Success ? sel.Groups[1].Value + sel.Groups[2].Value : first.Success ? first.Groups[1].Value : null;
                if (v != null) form[m.Groups[1].Value] = WebUtility.HtmlDecode(v);
            }
            foreach (Match m in Regex.Matches(html, "<textarea\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return form;
        }

        static string Attr(string tag, string name)
        {
            // Only quoted values match, so name=x counts as absent and gives null. The name goes
            // into the pattern unescaped and must be a plain word.
            var m = Regex.Match(tag, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[2].Value + m.Groups[3].Value : null;
        }

        public string Cookie(string name)
        {
            // Looks only at cookies sent to Root itself, so a cookie limited to a deeper path is
            // not found.
            var c = Cookies.GetCookies(new Uri(Root))[name];
            return c == null ? null : c.Value;
        }

        string Send(HttpRequestMessage req)
        {
            // Error statuses do not throw here, so tests check Status themselves; a timeout throws
            // out of Result.
            var resp = http.SendAsync(req).Result;
            Status = resp.StatusCode;
            Url = resp.RequestMessage.RequestUri;
            Html = resp.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
