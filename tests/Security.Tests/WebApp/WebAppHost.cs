/*
 * Starts the device web app as a child dotnet process and drives it over HTTP the way a browser
 * would. InitializeAsync brings up the in-process cloud fixture first. It then builds a temporary
 * home folder with the identity file and executable scripts, launches the app on a loopback port
 * pointed at the cloud's URL and signing key, and polls the login page until it answers. Browser
 * keeps cookies and leaves redirects unfollowed, so every 302 comes back as a Page whose Location
 * a test can inspect or follow. DisposeAsync kills the process tree, then disposes the cloud and
 * deletes the home folder.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Security.Tests.Clients;

namespace Security.Tests.WebApp
{
    /// <summary>
    /// The device web app (050) as its README starts it: its own program (bin of 050, built with these tests) in a
    /// separate process on a free loopback port, with a temporary device home ('ctihomedir') copied from 050's
    /// DeviceHome plus the script stand-ins, and the cloud stand-in stubs/CloudServices in-process. A browser session
    /// is an HttpClient with cookies that follows no redirects.
    /// </summary>
    public abstract class WebAppHost : IAsyncLifetime
    {
        /// <summary>
        /// LoggedIn posts this value and asserts a redirect, so a device home that accepts another
        /// password makes that assertion fail.
        /// </summary>
        public const string AdminPassword = "admin";

        /// <summary>
        /// Null until InitializeAsync starts the app; DisposeAsync checks for that, so disposing
        /// after a failed start is allowed.
        /// </summary>
        private Process _Process;
        /// <summary>
        /// Both stdout and stderr handlers write here from other threads, so every write and the
        /// Output read take a lock on this writer.
        /// </summary>
        private readonly StringWriter _Output = new();

        /// <summary>
        /// The two subclasses differ only in this JSON, which is written to
        /// hw_data/device_identity.json.
        /// </summary>
        protected WebAppHost(string deviceIdentityJson) => DeviceIdentityJson = deviceIdentityJson;

        public string DeviceIdentityJson { get; }

        public CloudServicesFixture Cloud { get; } = new();

        /// <summary>
        /// A GUID without hyphens names the folder, so separate hosts do not share files.
        /// </summary>
        public string HomeDir { get; } = Path.Combine(Path.GetTempPath(), "webapp-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Null until InitializeAsync has chosen a port, so NewBrowser and LoggedIn need an
        /// initialized host.
        /// </summary>
        public string BaseUrl { get; private set; }

        public async Task InitializeAsync()
        {
            // The cloud must run first because its BaseUrl and signing key go onto the app's
            // command line below.
            await Cloud.InitializeAsync();
            CopyDirectory(Path.Combine(AppContext.BaseDirectory, "WebAppDeviceHome"), HomeDir);
            // Written after the copy, so the subclass's identity replaces any identity file the
            // copied home holds.
            File.WriteAllText(Path.Combine(HomeDir, "hw_data", "device_identity.json"), DeviceIdentityJson);
            // CreateDirectory returns the folder even if the copy already made it.
            var scripts = Directory.CreateDirectory(Path.Combine(HomeDir, "shellscripts")).FullName;
            foreach (var script in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "DeviceScripts")))
            {
                var target = Path.Combine(scripts, Path.GetFileName(script));
                File.Copy(script, target, true);
                // File.SetUnixFileMode throws on Windows, so this host runs only on Unix-like
                // systems.
                File.SetUnixFileMode(target, (UnixFileMode)0x1ED); // rwxr-xr-x
            }

            BaseUrl = $"http://127.0.0.1:{FreePort()}";
            // Read from the cloud fixture's configuration, so both processes are configured with
            // the same key.
            var signingKey = Cloud.State<Microsoft.Extensions.Configuration.IConfiguration>()["Authentication:SigningKey"];
            // Both streams are redirected so that a failed start can report what the app printed.
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = WebAppDirectory() };
            // Each value is a separate ArgumentList entry, so no manual quoting is needed. The
            // --Section:Key=value entries override the app's configuration, and all three service
            // URLs point at the single cloud fixture.
            foreach (var arg in new[]
            {
                Path.Combine(WebAppDirectory(), "LORVENIA.Devicecontroller.WebApp.dll"), "--urls", BaseUrl,
                $"--AppSettings:DefaultIdmServiceUrl={Cloud.BaseUrl}", $"--AppSettings:DefaultDatahubServiceUrl={Cloud.BaseUrl}",
                $"--AppSettings:DefaultTSUIWebAppUrl={Cloud.BaseUrl}", $"--Authentication:SigningKey={signingKey}"
            })
            {
                start.ArgumentList.Add(arg);
            }
            // The app finds its device home through this variable, which is set only in the
            // child's environment.
            start.Environment["ctihomedir"] = HomeDir;
            _Process = Process.Start(start)!;
            // Handlers are attached before BeginOutputReadLine, so no line is lost. The null Data
            // at end of stream is written as an empty line.
            _Process.OutputDataReceived += (_, e) => { lock (_Output) _Output.WriteLine(e.Data); };
            _Process.ErrorDataReceived += (_, e) => { lock (_Output) _Output.WriteLine(e.Data); };
            _Process.BeginOutputReadLine();
            _Process.BeginErrorReadLine();

            using var probe = new HttpClient();
            // Polls every 500 ms for up to 120 seconds. The delay is the loop's increment, so it
            // runs after each failed try and never before the first.
            for (var stopAt = DateTime.UtcNow.AddSeconds(120); ; await Task.Delay(500))
            {
                // Either the process exiting or the deadline passing ends the wait, with all
                // captured output in the message.
                if (_Process.HasExited || DateTime.UtcNow > stopAt)
                {
                    throw new InvalidOperationException("The web app did not start:\n" + Output);
                }
                try
                {
                    // Any success status counts as started. Error statuses and
                    // HttpRequestException, thrown while the port is still closed, just lead to
                    // another try.
                    if ((await probe.GetAsync(BaseUrl + "/Auth/Login")).IsSuccessStatusCode) break;
                }
                catch (HttpRequestException)
                {
                }
            }
        }

        public string Output { get { lock (_Output) return _Output.ToString(); } }

        /// <summary>A browser without a session.</summary>
        public Browser NewBrowser() => new(BaseUrl);

        /// <summary>A browser signed in with the device's password.</summary>
        public async Task<Browser> LoggedIn()
        {
            var browser = NewBrowser();
            // The same URL serves as page and action: the form is fetched first for its
            // antiforgery token and cookies, then posted with the password.
            var response = await browser.Submit("/Auth/Login", "/Auth/Login", new() { ["Password"] = AdminPassword });
            // A redirect, not the form shown again, marks a successful sign-in. It is not
            // followed, and any cookie it sets stays in the browser.
            Assert.Equal(HttpStatusCode.Redirect, response.Status);
            return browser;
        }

        public async Task DisposeAsync()
        {
            if (_Process is { HasExited: false })
            {
                // true kills the whole process tree, not just the dotnet host.
                _Process.Kill(true);
                await _Process.WaitForExitAsync();
            }
            _Process?.Dispose();
            await Cloud.DisposeAsync();
            // An IOException, such as a file still in use, is swallowed and the folder is left
            // behind.
            try { Directory.Delete(HomeDir, true); } catch (IOException) { }
        }

        /// <summary>050's output folder beside this test's, of the same configuration (e.g. bin/Debug/net10.0).</summary>
        private static string WebAppDirectory()
        {
            // Trimming the trailing separator makes Name and Parent refer to the framework folder:
            // for .../bin/Debug/net10.0, Name is net10.0 and Parent is Debug.
            var testDir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = testDir.Parent!.Name;
            var root = testDir;
            while (!File.Exists(Path.Combine(root.FullName, "Security.sln"))) root = root.Parent!;
            // Rebuilds the same bin/configuration/framework path under the web app project, so
            // both must be built with the same configuration and target framework.
            return Path.Combine(root.FullName, "050_LORVENIADevicecontrollerWebApp", "bin", configuration, testDir.Name);
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick an unused port. Disposing the listener frees the port again
            // for the app.
            using var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static void CopyDirectory(string source, string target)
        {
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Each file keeps its relative path, so the folder tree is rebuilt. Folders with
                // no files are not created.
                var to = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(to)!);
                File.Copy(file, to, true);
            }
        }
    }

    public sealed class TimeTerminalWebApp() : WebAppHost("{\"SerialNumber\":\"ZT-SIM-1\",\"DeviceType\":\"ZTSimulator\"}");

    public sealed class DoorControllerWebApp() : WebAppHost("{\"SerialNumber\":\"TC-1\",\"DeviceType\":\"TCI12\"}");

    /// <summary>One browser session: its cookies, pages fetched without following redirects, forms sent with their antiforgery token.</summary>
    public sealed class Browser(string baseUrl)
    {
        /// <summary>
        /// Redirects stay unfollowed so tests see each 302 and its Location. The container carries
        /// cookies across every call, and relative URLs resolve against baseUrl.
        /// </summary>
        private readonly HttpClient _Http = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(baseUrl) };

        public async Task<Page> Get(string url)
        {
            using var response = await _Http.GetAsync(url);
            return await Page.Read(response);
        }

        /// <summary>
        /// Opens the form's page and posts the form to its action as a browser does: the values the page shows (with its
        /// antiforgery token), changed by the given fields.
        /// </summary>
        public async Task<Page> Submit(string pageUrl, string action, Dictionary<string, string> fields) => await Submit(await Get(pageUrl), action, fields);

        /// <summary>Posts the form of a page already opened (to another action when a button names one).</summary>
        public async Task<Page> Submit(Page page, string action, Dictionary<string, string> fields, string formAction = null)
        {
            // Takes the inner HTML of the first form whose action attribute equals action exactly.
            // With no such form the group is empty, and only the given fields are posted.
            var form = Regex.Match(page.Body, $"<form[^>]*action=\"{Regex.Escape(action)}\"[^>]*>(.*?)</form>", RegexOptions.Singleline).Groups[1].Value;
            var values = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(form, "<input ([^>]*)>"))
            {
                // Matches name="value" after a word boundary. A missing attribute yields an empty
                // string, and single-quoted or unquoted values are not recognised.
                string Attribute(string name) => Regex.Match(input.Groups[1].Value, $"\\b{name}=\"([^\"]*)\"").Groups[1].Value;
                var isBox = Attribute("type") is "checkbox" or "radio";
                // Unnamed inputs are skipped. Checkboxes and radios count only when their tag text
                // contains "checked", as with unchecked boxes in a browser.
                if (Attribute("name").Length > 0 && (!isBox || input.Groups[1].Value.Contains("checked")))
                {
                    values.Add(new(Attribute("name"), Attribute("value")));
                }
            }
            foreach (Match select in Regex.Matches(form, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Groups[2].Value, "<option([^>]*)value=\"([^\"]*)\"");
                // Sends the option marked selected, else the first option; a select without
                // options sends an empty string.
                var chosen = options.FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.FirstOrDefault();
                values.Add(new(select.Groups[1].Value, chosen?.Groups[2].Value ?? string.Empty));
            }
            foreach (Match textarea in Regex.Matches(form, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                values.Add(new(textarea.Groups[1].Value, textarea.Groups[2].Value.Trim()));
            }
            // A given field replaces every scraped value of the same name, including all checkbox
            // values of that name, rather than being added beside them.
            values.RemoveAll(v => fields.ContainsKey(v.Key));
            values.AddRange(fields);
            // formAction only changes the target, as a button's formaction does. The values still
            // come from the form matched by action.
            using var response = await _Http.PostAsync(formAction ?? action, new FormUrlEncodedContent(values));
            return await Page.Read(response);
        }

        /// <summary>Sends a file to an upload action as the pages' scripts do: multipart, the form's antiforgery token in the header.</summary>
        public async Task<Page> Upload(string pageUrl, string action, string fileName, byte[] content)
        {
            // The form is read only for its antiforgery token; none of its fields are sent.
            var form = Regex.Match((await Get(pageUrl)).Body, $"<form[^>]*action=\"{Regex.Escape(action)}\"[^>]*>(.*?)</form>", RegexOptions.Singleline).Groups[1].Value;
            using var request = new HttpRequestMessage(HttpMethod.Post, action) { Content = new MultipartFormDataContent { { new ByteArrayContent(content), "file", fileName } } };
            // The pattern needs the attributes in the order name, type, value; if they differ, an
            // empty header is sent.
            request.Headers.Add("RequestVerificationToken", Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value);
            using var response = await _Http.SendAsync(request);
            return await Page.Read(response);
        }

        /// <summary>Posts a file as the file field of a plain multipart form, with the antiforgery token of the form's page in the body.</summary>
        public async Task<Page> SubmitFile(string pageUrl, string action, string field, string path)
        {
            var page = await Get(pageUrl);
            // Searches the whole page, so the first token on the page is used whichever form the
            // action belongs to.
            var token = Regex.Match(page.Body, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            // Here the token travels as a body field, unlike Upload, which sends it as a header.
            using var form = new MultipartFormDataContent { { new StringContent(token), "__RequestVerificationToken" }, { new ByteArrayContent(File.ReadAllBytes(path)), field, Path.GetFileName(path) } };
            using var response = await _Http.PostAsync(action, form);
            return await Page.Read(response);
        }

        /// <summary>Follows one redirect of a page.</summary>
        public Task<Page> Follow(Page page) => Get(page.Location);
    }

    public sealed record Page(HttpStatusCode Status, string Body, string Location)
    {
        /// <summary>
        /// The body is HTML-decoded once, so entities such as &amp;amp; compare as plain text in
        /// assertions. Location holds the header exactly as sent, relative or absolute, and is null
        /// without one.
        /// </summary>
        public static async Task<Page> Read(HttpResponseMessage response) =>
            new(response.StatusCode, WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync()), response.Headers.Location?.OriginalString);

        /// <summary>The messages of the page's error summary.</summary>
        public string[] Errors => Regex.Matches(Regex.Match(Body, "validation-summary-errors[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value, "<li>(.*?)</li>", RegexOptions.Singleline)
            .Select(m => m.Groups[1].Value).ToArray();
    }
}
