using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace WebReports.Tests
{
    /// <summary>
    /// A browser-like client for Web Forms pages: keeps cookies, follows redirects and posts the
    /// last page's form back with its hidden fields (__VIEWSTATE, __EVENTVALIDATION, …) and the
    /// values its inputs and selects hold.
    /// </summary>
    public sealed class WebClientSession : IDisposable
    {
        private static readonly Regex Tag = new Regex(@"<(input|option|form)\b[^>]*>|<select\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex Attribute = new Regex(@"([\w:-]+)=""([^""]*)""");
        private readonly HttpClient client;

        public WebClientSession(string baseUrl)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
            {
                BaseAddress = new Uri(baseUrl),
                Timeout = TimeSpan.FromMinutes(3)
            };
        }

        /// <summary>The address of the last page, after redirects.</summary>
        public Uri Url { get; private set; }

        /// <summary>The last response's body (e.g. an exported file).</summary>
        public byte[] Body { get; private set; }

        public string Html
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>
        /// Logs in through Login.aspx; by default as the staff user of Data/00-core.sql.
        /// </summary>
        public string LogIn(string user = "reporter", string password = "secret")
        {
            Get("Login.aspx");
            return Post("Login1$LoginButton", "Login1$UserName", user, "Login1$Password", password);
        }

        /// <summary>
        /// Posts the last page's form as a browser would: named inputs (check boxes and radio
        /// buttons when checked, submit buttons left out), each select's selected or else first
        /// option, then the given name, value pairs over them (a null value leaves the field out).
        /// button is the name or value of the submit button pressed; any other name is posted as
        /// __EVENTTARGET (link buttons, AutoPostBack controls).
        /// </summary>
        public string Post(string button, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string action = "", select = null;
            bool clicked = false;
            foreach (Match tag in Tag.Matches(Html))
            {
                Dictionary<string, string> a = Attribute.Matches(tag.Value).Cast<Match>()
                    .ToDictionary(m => m.Groups[1].Value.ToLowerInvariant(), m => WebUtility.HtmlDecode(m.Groups[2].Value));
                string name, type, value;
                a.TryGetValue("name", out name);
                a.TryGetValue("type", out type);
                if (!a.TryGetValue("value", out value))
                {
                    value = type == "checkbox" || type == "radio" ? "on" : "";
                }
                switch (tag.Groups[1].Value.ToLowerInvariant())
                {
                    case "form":
                        action = a["action"];
                        break;
                    case "option":
                        if (select != null && (a.ContainsKey("selected") || !form.ContainsKey(select)))
                        {
                            form[select] = value;
                        }
                        break;
                    case "input":
                        if (type == "submit" && (name == button || value == button))
                        {
                            clicked = true;
                            form[name] = value;
                        }
                        else if (name != null && type != "submit" && (type != "checkbox" && type != "radio" || a.ContainsKey("checked")))
                        {
                            form[name] = value;
                        }
                        break;
                    default:
                        select = name;
                        break;
                }
            }
            if (!clicked)
            {
                form["__EVENTTARGET"] = button;
            }
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            string body = string.Join("&", form.Where(f => f.Value != null).Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action))
            {
                Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")
            });
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request).Result;
            Url = response.RequestMessage.RequestUri;
            Body = response.Content.ReadAsByteArrayAsync().Result;
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException((int)response.StatusCode + " " + Url + "\n" + Html);
            }
            return Html;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
