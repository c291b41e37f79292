/*
 * End-to-end page tests against two hosted web apps, the time terminal and the door controller.
 * The tests of each app share one fixture through an xUnit collection. Every test drives a Browser
 * from that fixture: Get returns a redirect without following it, Submit posts a form taken from a
 * page, and the assertions read the status, Location, body and form Errors. Tests in one
 * collection share one running app and its home directory, so saved settings, added devices and a
 * loaded profile carry over between them. Tests that need a setting, such as the signing mode, set
 * it first instead of relying on the order the tests run in.
 */
using System.IO.Compression;
using System.Net;

namespace Security.Tests.WebApp
{
    /// <summary>
    /// Binds the collection name to its fixture. All classes marked with this collection share one
    /// running app, and xUnit runs them one after another rather than in parallel.
    /// </summary>
    [CollectionDefinition(nameof(TimeTerminalWebApp))]
    public sealed class TimeTerminalWebAppCollection : ICollectionFixture<TimeTerminalWebApp>;

    [CollectionDefinition(nameof(DoorControllerWebApp))]
    public sealed class DoorControllerWebAppCollection : ICollectionFixture<DoorControllerWebApp>;

    /// <summary>Login through AuthController and the global AuthFilterAttribute (the time terminal's web app).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class LoginTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task A_page_asked_for_while_logged_out_leads_over_the_login_page_back_to_it()
        {
            // A new browser has no session, so the protected page answers with a redirect to the
            // login page that carries the return URL.
            var browser = app.NewBrowser();
            var page = await browser.Get("/Hostname/Edit");

            Assert.Equal(HttpStatusCode.Redirect, page.Status);
            Assert.StartsWith("/Auth/Login?returnUrl=", page.Location);
            // The login form is taken from the page the redirect named. The redirect after logging
            // in must lead back to the page first asked for, which shows the returnUrl survived.
            var login = await browser.Submit(page.Location, "/Auth/Login", new() { ["Password"] = WebAppHost.AdminPassword });
            Assert.Equal("/Hostname/Edit", login.Location);
        }

        [Fact]
        public async Task A_wrong_password_stays_on_the_login_page_with_the_message_and_opens_nothing()
        {
            var browser = app.NewBrowser();

            var page = await browser.Submit("/Auth/Login", "/Auth/Login", new() { ["Password"] = "wrong" });

            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("Benutzername oder Passwort ist falsch.", page.Errors);
            // The session stays logged out: the protected page still redirects to the login page.
            Assert.StartsWith("/Auth/Login", (await browser.Get("/Hostname/Edit")).Location);
        }

        [Fact]
        public async Task The_right_password_opens_the_dashboard_of_the_device_kind_until_logout()
        {
            var browser = await app.LoggedIn();

            var home = await browser.Get("/");
            // The root redirects by device kind. This fixture runs a time terminal, while the door
            // controller fixture below is sent to /HomeTuercontroller.
            Assert.Equal("/HomeZeiterfassungscontroller", home.Location);
            var dashboard = await browser.Follow(home);
            Assert.Equal(HttpStatusCode.OK, dashboard.Status);
            Assert.Contains("ZT-SIM-1", dashboard.Body);
            Assert.Contains("href=\"/Auth/Logout\"", dashboard.Body);

            await browser.Get("/Auth/Logout");
            // After logout the same browser's cookie no longer opens the dashboard.
            Assert.StartsWith("/Auth/Login", (await browser.Get("/HomeZeiterfassungscontroller")).Location);
        }
    }

    /// <summary>Settings family: the time server (SystemzeitEinstellung, 054 SystemzeitService and the system script).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class SettingsPageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task The_time_server_is_checked_then_stored_and_handed_to_the_system()
        {
            var browser = await app.LoggedIn();

            // An empty server name is refused with a 200 page and the validation message, not with
            // a redirect.
            var empty = await browser.Submit("/SystemzeitEinstellung", "/SystemzeitEinstellung/EditZeitserver", new() { ["Zeitserver"] = "" });
            Assert.Equal(HttpStatusCode.OK, empty.Status);
            Assert.Contains("Der Zeitserver muss angegeben werden.", empty.Errors);

            var saved = await browser.Submit("/SystemzeitEinstellung", "/SystemzeitEinstellung/EditZeitserver", new() { ["Zeitserver"] = "time.example.org" });
            Assert.Equal("/SystemzeitEinstellung", saved.Location);
            // Both effects are checked: the first line of zeitserver.conf holds the name, and the
            // system script log records the servertime call.
            Assert.Equal("time.example.org", File.ReadAllLines(Path.Combine(app.HomeDir, "conf", "zeitserver.conf"))[0]);
            Assert.Contains("servertime time.example.org", File.ReadAllText(Path.Combine(app.HomeDir, "stub_state", "renbetix_sys_script.log")));
            Assert.Contains("value=\"time.example.org\"", (await browser.Get("/SystemzeitEinstellung")).Body);
        }
    }

    /// <summary>Network family: the DNS servers (Nameserver, 054 NameserverService).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class NetworkPageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task A_name_server_needs_an_address_and_is_listed_once_added()
        {
            var browser = await app.LoggedIn();

            // Description is filled in, so the address is the only missing field. The error is
            // matched by the field name rather than by message text.
            var empty = await browser.Submit("/Nameserver/Create", "/Nameserver/Create", new() { ["NameServer"] = "", ["Description"] = "eth0" });
            Assert.Equal(HttpStatusCode.OK, empty.Status);
            Assert.Contains(empty.Errors, e => e.Contains("NameServer"));

            var added = await browser.Submit("/Nameserver/Create", "/Nameserver/Create", new() { ["NameServer"] = "9.9.9.9", ["Description"] = "eth0" });
            Assert.Equal("/Nameserver", added.Location);
            Assert.Contains("<td>9.9.9.9</td>", (await browser.Get("/Nameserver")).Body);
        }

        [Fact]
        public async Task An_interface_switched_to_DHCP_leads_to_the_page_that_its_address_may_change()
        {
            var browser = await app.LoggedIn();
            // The edit link, with its interfacename, is read from the overview page, so the test
            // works with whatever interface the host reports.
            var edit = System.Text.RegularExpressions.Regex.Match((await browser.Get("/NetzwerkEinstellung")).Body, "/NetzwerkEinstellung/Edit\\?interfacename=[^\"]+").Value;

            // Switching to DHCP does not redirect. It answers 200 with a page warning that the
            // address may change.
            var saved = await browser.Submit(edit, "/NetzwerkEinstellung/Edit", new() { ["IsDhcp"] = "true" });
            Assert.Equal(HttpStatusCode.OK, saved.Status);
            Assert.Contains("Netzwerkkonfiguration wird auf dhcp umgestellt. die ip-adresse kann sich ändern!", saved.Body);
        }
    }

    /// <summary>Maintenance family: the weekly reboot (Reboot, 054 RebootService and the helper script).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class MaintenancePageTests(TimeTerminalWebApp app)
    {
        /// <summary>
        /// Log of the helper script calls, kept under the home directory's stub_state folder. It
        /// may not exist before the first call, so the refused case checks File.Exists first.
        /// </summary>
        private string HelperLog => Path.Combine(app.HomeDir, "stub_state", "system_helper.log");

        [Fact]
        public async Task A_weekly_reboot_time_that_is_no_time_of_day_is_refused_and_a_right_one_is_set()
        {
            var browser = await app.LoggedIn();
            // 25:99 is not a time of day. The same fields are posted again with only HoursMinutes
            // changed to 03:30.
            var fields = new Dictionary<string, string> { ["IsEnabledAutoReboot"] = "true", ["DayOfWeekSetting"] = "Monday", ["HoursMinutes"] = "25:99" };

            var refused = await browser.Submit("/Reboot", "/Reboot/EditAutoReboot", fields);
            Assert.Equal(HttpStatusCode.OK, refused.Status);
            Assert.NotEmpty(refused.Errors);
            // The refused save must not reach the helper: either there is no log yet, or the log
            // has no set_weekly_reboot entry.
            Assert.False(File.Exists(HelperLog) && File.ReadAllText(HelperLog).Contains("set_weekly_reboot"));

            fields["HoursMinutes"] = "03:30";
            var set = await browser.Submit("/Reboot", "/Reboot/EditAutoReboot", fields);
            Assert.Equal("/Reboot", set.Location);
            Assert.Contains("set_weekly_reboot", File.ReadAllText(HelperLog));
            Assert.Contains("value=\"03:30\"", (await browser.Get("/Reboot")).Body);
        }

        [Fact]
        public async Task A_factory_reset_that_its_preconditions_refuse_leaves_the_time_recording_running()
        {
            var browser = await app.LoggedIn();
            const string setTime = "/SystemzeitEinstellung/EditDatumZeit";
            // a clock set by hand asks for a restart, which the reset's preconditions refuse
            await browser.Submit("/SystemzeitEinstellung", setTime, new() { ["ManuellDatumZeit"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm") });

            // The form comes from the time settings page, but the last argument sends it to
            // /ResetFactoryDefault with IsAdmin set.
            var reset = await browser.Submit(await browser.Get("/SystemzeitEinstellung"), setTime, new() { ["IsAdmin"] = "true" }, "/ResetFactoryDefault");

            // A 500 answer shows the reset was stopped. The hardware page then still reports the
            // time recording service as running, so the refused reset left it untouched.
            Assert.Equal(HttpStatusCode.InternalServerError, reset.Status);
            Assert.Contains("Der Zeiterfassungsdienst läuft</p>", WebUtility.HtmlDecode((await browser.Get("/HardwareZT")).Body));
        }
    }

    /// <summary>Cloud registration (RegisterDevice, 054 DeviceRegisterService) over the sign-in of the cloud stand-in.</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class RegistrationPageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task The_terminal_registers_at_the_identity_management_for_the_mandant_signed_in()
        {
            var browser = await app.LoggedIn();

            // Step one posts the identity host. The redirect chain through the sign-in to step two
            // is followed one Location at a time.
            var signIn = await browser.Submit("/RegisterDevice/RegisterStep1", "/RegisterDevice/RegisterStep1", new() { ["IdmHostName"] = "127.0.0.1" });
            var step2 = await browser.Get((await browser.Get(signIn.Location)).Location);
            // Step two posts the terminal token. The overview must then show both the mandant of
            // the signed-in account and that token.
            var registered = await browser.Submit(step2, "/RegisterDevice/RegisterStep2", new() { ["ZwmZeiterfassungsgeraetToken"] = "ZT-1" });
            Assert.Equal("/RegisterDevice", registered.Location);
            var overview = (await browser.Follow(registered)).Body;
            Assert.Contains("MANDANT-DEMO", overview);
            Assert.Contains("ZT-1", overview);
        }
    }

    /// <summary>Time terminal family: the display style (ZTUserInterfaceStyleParameter, 073 UserInterfaceStyleParameterService).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class TimeTerminalPageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task A_display_colour_is_saved_and_reset_to_its_default()
        {
            var browser = await app.LoggedIn();
            const string page = "/ZTUserInterfaceStyleParameter/Edit";

            // Saving redirects to /Zeiterfassung, not back to the edit page.
            var saved = await browser.Submit(page, page, new() { ["ActiveColor"] = "#FF5722" });
            Assert.Equal("/Zeiterfassung", saved.Location);
            Assert.Contains("value=\"#FF5722\"", (await browser.Get(page)).Body);

            // Reset is posted with the edit page's form to the Reset action and redirects back to
            // the edit page. The colour shown afterwards is the default, not the saved #FF5722.
            Assert.Equal(page, (await browser.Submit(await browser.Get(page), page, new(), "/ZTUserInterfaceStyleParameter/Reset")).Location);
            Assert.Contains("value=\"#2196F3\"", (await browser.Get(page)).Body);
        }
    }

    /// <summary>Backup and firmware upload (BackupRestore, FirmwareUpdate, the page FirmwareUpload; 054 BackupRestoreService, FirmwareService, UpdateNetcoreAppService).</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class BackupAndFirmwarePageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task A_backup_of_the_databases_is_made_and_an_uploaded_firmware_archive_is_taken()
        {
            var browser = await app.LoggedIn();

            // The backup is posted with the form of the Cleanup page, and the answer names the
            // configuration database file.
            var backup = await browser.Submit("/Cleanup", "/BackupRestore/Backup", new());
            Assert.Equal(HttpStatusCode.OK, backup.Status);
            Assert.Contains("LORVENIA.ConfigDB.sqlite", backup.Body);

            // A four-byte archive is enough for the upload to report success.
            var upload = await browser.Upload("/FirmwareUpdateSetting", "/FirmwareUpdate/Upload", "firmware.zip", new byte[] { 0x50, 0x4B, 5, 6 });
            Assert.Equal(HttpStatusCode.OK, upload.Status);
            Assert.Contains("erfolgreich hochgeladen", upload.Body);
        }

        [Fact]
        public async Task A_prepared_program_update_leads_to_the_firmware_upload_page_which_installs_and_deletes_it()
        {
            var browser = await app.LoggedIn();
            // Polls GetUploadResult every 100 ms for at most 100 tries, about ten seconds, while
            // the JSON still reports isCompleted false, and returns the last body. The first call
            // waits out any upload still running from the previous test.
            async Task<string> UploadResult()
            {
                var result = "";
                for (var i = 0; i < 100 && (result = (await browser.Get("/FirmwareUpdate/GetUploadResult")).Body).Contains("\"isCompleted\":false"); i++) await Task.Delay(100);
                return result;
            }
            await UploadResult();

            using var container = new MemoryStream();
            using (var zip = new ZipArchive(container, ZipArchiveMode.Create, true))
            {
                // The manifest names version 6.2.0 and container type 1, and the tar and signature
                // entries carry that version in their names. Their contents are short texts, since
                // the test checks only preparation, listing and deletion.
                foreach (var (name, text) in new[] { ("firmwareupdate.json", "{\"Version\":\"6.2.0\",\"ContainerType\":1}"), ("netcoreapp_V6.2.0.tar", "program"), ("netcoreapp_V6.2.0.signature", "signature") })
                {
                    using var entry = new StreamWriter(zip.CreateEntry(name).Open());
                    entry.Write(text);
                }
            }
            Assert.Equal(HttpStatusCode.OK, (await browser.Upload("/FirmwareUpdateSetting", "/FirmwareUpdate/Upload", "netcoreapp_V6.2.0_firmware.zip", container.ToArray())).Status);
            // Container type 1 from the manifest comes back among the prepared types.
            Assert.Contains("\"successfulPreparedTypes\":[1]", await UploadResult());
            // These fields repeat the finished upload result. RedirectStartUpdate answers with the
            // next page's URL as a JSON string, hence the escaped quotes.
            var fields = new Dictionary<string, string> { ["IsCompleted"] = "true", ["IsSucceeded"] = "true", ["SuccessfulPreparedTypes[0]"] = "1" };
            var next = await browser.Submit(await browser.Get("/FirmwareUpdateSetting"), "/FirmwareUpdate/Upload", fields, "/FirmwareUpdate/RedirectStartUpdate");
            Assert.Equal("\"/FirmwareUpload?noCheck=true\"", next.Body);

            var page = await browser.Get("/FirmwareUpload?noCheck=true");
            Assert.Contains("<li>netcoreapp_V6.2.0.tar</li>", page.Body);
            // Starting the update is answered with a notice that the settings are not yet active
            // on the device. Deleting then empties the list, and the page reports that no
            // installation files were found.
            Assert.Contains("Die Einstellungen wurden noch nicht am Gerät aktiviert!", (await browser.Submit(page, "/FirmwareUpload?handler=StartUpdate", new())).Body);
            Assert.Equal("/FirmwareUpload", (await browser.Submit("/FirmwareUpload", "/FirmwareUpload?handler=DeleteFiles", new())).Location);
            Assert.Contains("Es wurden keine Installations-Dateien gefunden", (await browser.Get("/FirmwareUpload")).Body);
        }
    }

    /// <summary>Hardware set-up family on the door controller: its dashboard, the bus devices (HardwareGeraete, 057 GeraeteService) and an entrance.</summary>
    [Collection(nameof(DoorControllerWebApp))]
    public sealed class HardwareSetupPageTests(DoorControllerWebApp app)
    {
        /// <summary>
        /// ID of the hardware profile that the device and entrance pages act on. The profile must
        /// exist in the door controller fixture's data.
        /// </summary>
        private const string Profile = "00000000-0000-0000-c000-000000000001";

        [Fact]
        public async Task The_door_controller_logs_in_to_its_own_dashboard()
        {
            var browser = await app.LoggedIn();

            var home = await browser.Get("/");
            Assert.Equal("/HomeTuercontroller", home.Location);
            var dashboard = await browser.Follow(home);
            Assert.Equal(HttpStatusCode.OK, dashboard.Status);
            Assert.Contains("TC-1", dashboard.Body);
        }

        [Fact]
        public async Task A_reader_needs_an_RS485_bus_address_and_is_listed_in_the_profile_once_added()
        {
            var browser = await app.LoggedIn();
            var createPage = $"/HardwareGeraete/Create?profilId={Profile}";
            // Only the name and the address are posted. Address 3.0 is refused with its message,
            // 1.3 is accepted, and the redirect after saving carries the profile ID.
            var fields = new Dictionary<string, string>
            {
                ["Name"] = "Leser Haupteingang", ["Adresse"] = "3.0"
            };

            var refused = await browser.Submit(createPage, createPage, fields);
            Assert.Equal(HttpStatusCode.OK, refused.Status);
            Assert.Contains("Die Adresse 3.0 ist nicht zulässig", refused.Errors);

            fields["Adresse"] = "1.3";
            var added = await browser.Submit(createPage, createPage, fields);
            Assert.Equal($"/HardwareGeraete?selectedProfileTuerControllerId={Profile}", added.Location);
            var list = await browser.Follow(added);
            Assert.Contains("Leser Haupteingang", list.Body);
            Assert.Contains("<td>1.3</td>", list.Body);
        }

        [Fact]
        public async Task An_entrance_on_the_dashboard_names_its_reader_and_door_opener()
        {
            var browser = await app.LoggedIn();
            // A reader with a given device definition is added first, so that the entrance form
            // offers it as "Leser Foyer (1.1)".
            await browser.Submit($"/HardwareGeraete/Create?profilId={Profile}", $"/HardwareGeraete/Create?profilId={Profile}", new()
            {
                ["RefIdGeraeteDefinition"] = "da100fff-ffff-0000-1000-000000000000", ["Name"] = "Leser Foyer", ["Adresse"] = "1.1"
            });
            var createPage = $"/HardwareEingaenge/Create?profilId={Profile}";
            var form = await browser.Get(createPage);
            // Reads the device's GUID from the option labelled with its name and address. The same
            // device is then posted as both the reader and the IO device.
            var device = System.Text.RegularExpressions.Regex.Match(form.Body, "value=\"([0-9a-f-]+)\">Leser Foyer \\(1\\.1\\)").Groups[1].Value;
            await browser.Submit(form, createPage, new() { ["Name"] = "Foyer", ["RefIdGeraet_Leser"] = device, ["RefIdGeraet_IO"] = device });

            // The dashboard row shows the entrance name, then the reader's label twice, once for
            // each role.
            Assert.Contains("<tr><td>Foyer</td><td>Leser Foyer (1.1)</td><td>Leser Foyer (1.1)</td>", (await browser.Get("/HomeTuercontroller")).Body);
        }
    }

    /// <summary>
    /// The door controller's permission profile (BerechtigungsProfil, 046 BerechtigungService) and its event log
    /// (Ereignisse, 054 event handlers and DataHub sending).
    /// </summary>
    [Collection(nameof(DoorControllerWebApp))]
    public sealed class PermissionProfileAndEventPageTests(DoorControllerWebApp app)
    {
        /// <summary>
        /// Profile file copied into the test output. The download check compares the server's copy
        /// with this file's text.
        /// </summary>
        private static readonly string Profil = Path.Combine(AppContext.BaseDirectory, "Renbetix", "Data", "ProfilV7.xml");

        /// <summary>Sets the signing mode of the permission profile on the profile signing page (0 none, 1 automatic).</summary>
        private static Task<Page> SetSigningMode(Browser browser, int mode) =>
            browser.Submit("/ProfilSignierung", "/ProfilSignierung", new() { ["ProfilSignierungZKViewModel.Mode"] = mode.ToString() });

        [Fact]
        public async Task An_unsigned_profile_is_refused_while_signatures_are_checked_and_loaded_once_they_are_not()
        {
            var browser = await app.LoggedIn();
            // Mode 1 first, so the unsigned upload is refused, then mode 0 lets the same file
            // load. The mode persists in the shared app, which is why the event test sets mode 0
            // itself.
            await SetSigningMode(browser, 1);

            var refused = await browser.SubmitFile("/BerechtigungsProfil", "/BerechtigungsProfil/UploadBerechtigungsProfil?isSigned=false", "RegelFile", Profil);
            Assert.Contains("Verify failed. Unsigned profile detected.", refused.Errors);

            await SetSigningMode(browser, 0);
            var loaded = await browser.SubmitFile("/BerechtigungsProfil", "/BerechtigungsProfil/UploadBerechtigungsProfil?isSigned=false", "RegelFile", Profil);
            Assert.Empty(loaded.Errors);
            Assert.Contains("Profil wurde erfolgreich geladen: ProfilV7.xml", loaded.Body);
            Assert.Contains("<tr><th>Personen</th><td>1</td></tr>", (await browser.Get("/BerechtigungsProfil")).Body);
            // The download returns exactly the text that was uploaded.
            Assert.Equal(File.ReadAllText(Profil), (await browser.Get("/BerechtigungsProfil/Download")).Body);
        }

        [Fact]
        public async Task The_event_log_shows_a_profile_load_with_its_details_sends_only_when_registered_and_deletes_all()
        {
            var browser = await app.LoggedIn();
            await SetSigningMode(browser, 0);
            await browser.SubmitFile("/BerechtigungsProfil", "/BerechtigungsProfil/UploadBerechtigungsProfil?isSigned=false", "RegelFile", Profil);

            // limit=1 lists a single event, which must be the profile load just made. Its details
            // link is read from that row.
            var list = await browser.Get("/Ereignisse?limit=1");
            Assert.Contains("<td>BerechtigungsprofilUpdate</td>", list.Body);
            var details = await browser.Get(System.Text.RegularExpressions.Regex.Match(list.Body, "/Ereignisse/Details/[0-9a-f-]+").Value);
            Assert.Contains("Personen=1", details.Body);

            var sync = await browser.Submit("/Ereignisse/IndexSync", "/Ereignisse/Sync", new());
            // Sending to the DataHub is refused with a form error, because this fixture's device
            // is not registered.
            Assert.Contains("Das Gerät ist nicht registriert. Buchungen können nicht an den DataHub gesendet werden.", sync.Errors);

            var deleted = await browser.Submit("/Ereignisse", "/Ereignisse/DeleteEreignisse", new());
            Assert.Contains("Alle Ereignisse wurden erfolgreich gelöscht", deleted.Body);
            Assert.DoesNotContain("/Ereignisse/Details/", (await browser.Get("/Ereignisse")).Body);
        }
    }

    /// <summary>Permissions family on the door controller: the transponder conversion (TransponderEinstellungen, 054 TransponderEinstellungenService).</summary>
    [Collection(nameof(DoorControllerWebApp))]
    public sealed class TransponderPageTests(DoorControllerWebApp app)
    {
        [Fact]
        public async Task A_conversion_rule_is_saved_and_the_stored_rules_stay()
        {
            var browser = await app.LoggedIn();

            // Only the first rule's conversion and value are posted. The page afterwards shows
            // value 8 for that rule, and the second rule's stored value of 10 is left unchanged.
            var saved = await browser.Submit("/TransponderEinstellungen", "/TransponderEinstellungen", new()
            {
                ["ListTransponderEinstellungen[0].TransponderKonvertierung_1"] = "5", ["ListTransponderEinstellungen[0].TransponderKonvertierung_1_Value"] = "8"
            });
            Assert.Equal(HttpStatusCode.OK, saved.Status);
            var page = (await browser.Get("/TransponderEinstellungen")).Body;
            Assert.Contains("name=\"ListTransponderEinstellungen[0].TransponderKonvertierung_1_Value\" value=\"8\"", page);
            Assert.Contains("name=\"ListTransponderEinstellungen[1].TransponderKonvertierung_2_Value\" value=\"10\"", page);
        }
    }
}
