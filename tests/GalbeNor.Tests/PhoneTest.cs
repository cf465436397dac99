using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using GalbeNor.Model;
using Host;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using SkiaSharp;
using StandIn.Server;
using Xunit;

// Application.Current, the platform services and the container are static: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalbeNor.Tests
{
    /// <summary>
    /// A test that runs the app on the stand-in phone as a person would, against a stand-in server of
    /// its own on a free 127.0.0.1 port, with a device storage folder of its own.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        /// <summary>The participant most tests take part as.</summary>
        protected const string Ada = "ada@example.org";

        /// <summary>The six samples of a sowing participant: plot N is sown with sample N.</summary>
        protected static readonly string[] Samples = { "S-001", "S-002", "S-003", "S-004", "S-005", "S-006" };

        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "galbenor-test-" + Guid.NewGuid().ToString("N"));

        readonly WebApplication _server;

        protected readonly HttpClient Server;

        protected Phone Phone { get; private set; }

        /// <summary>While set, the stand-in server drops each call to this path, as when the phone loses its network.</summary>
        protected string Dropped;

        protected PhoneTest()
        {
            _server = StandInServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            _server.Use(async (context, next) => { if (context.Request.Path == Dropped) context.Abort(); else await next(); });
            _server.StartAsync().GetAwaiter().GetResult();
            Server = new HttpClient { BaseAddress = new Uri(_server.Urls.First()) };
            Environment.SetEnvironmentVariable("GALBENOR_SERVER", _server.Urls.First());
            Environment.SetEnvironmentVariable("GALBENOR_DATA", DataFolder);
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", null);
        }

        /// <summary>Starts the app as the phone does and waits until it shows its first page.</summary>
        protected Phone StartApp()
        {
            Phone?.Dispose();
            Phone = Phone.Start();
            Phone.Look();
            return Phone;
        }

        /// <summary>A call to the stand-in server, as the organisers or another participant make it.</summary>
        protected HttpResponseMessage Post(string path, object body)
        {
            var response = Server.PostAsJsonAsync(path, body).GetAwaiter().GetResult();
            Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {response.Content.ReadAsStringAsync().GetAwaiter().GetResult()}");
            return response;
        }

        /// <summary>An account made on the server directly (the sign-up job has its own test).</summary>
        protected void CreateAccount(string email, string password = "Beans-2024", string firstName = "Ada", string lastName = "Rossi")
        {
            Post("/dbconnections/signup", new { email, password, given_name = firstName, family_name = lastName });
        }

        /// <summary>
        /// A call to the api as a participant (an account with the default password) with a token of the password
        /// grant, as the app on another phone makes it: the body written as the app writes it, unless it is content.
        /// </summary>
        protected HttpResponseMessage Call(string email, HttpMethod method, string path, object body = null)
        {
            var login = Server.PostAsync("/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string> {
                ["grant_type"] = "password", ["username"] = email, ["password"] = "Beans-2024" })).Result;
            var request = new HttpRequestMessage(method, path) {
                Content = body as HttpContent ?? (body == null ? null : new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")) };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", login.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("access_token").GetString());
            return Server.SendAsync(request).Result;
        }

        /// <summary>A Call that must succeed: a GET, a POST when it has a body, or the method named; answers the body.</summary>
        protected string Api(string email, string path, object body = null, HttpMethod method = null)
        {
            var response = Call(email, method ?? (body == null ? HttpMethod.Get : HttpMethod.Post), path, body);
            Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode}");
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Ada's sowing call in the current round 2.</summary>
        protected string Sowing(string path, object body = null) => Api(Ada, "/prod/sowing/" + path + "?round=2", body);

        /// <summary>The six samples assigned to Ada in round 2 (status FirstYear), as the organisers do.</summary>
        protected void Assigned()
        {
            Post("/admin/assign", new { email = Ada, sampleIds = Samples });
            Post("/admin/status", new { email = Ada, status = "FirstYear" });
        }

        /// <summary>Assigned, then a six-plot layout with two plants per plot and plot N sown with sample N, posted as the app posts them (status LayoutConfirmed).</summary>
        protected void ConfirmedSixPlotLayout()
        {
            Assigned();
            Sowing("layout", new SowingLayout { Layout = GalbeNor.Enumerations.PlotLayout.SixPlot, BeansPerPlot = 2 });
            Sowing("layout/assignments", new SowingLayout { Assignments = Samples.ToList() });
        }

        /// <summary>A JPEG of that size in the device folder (the photo a camera or gallery gives); answers its path.</summary>
        protected string Jpeg(int width = 8, int height = 8)
        {
            var path = Path.Combine(DataFolder, "photo.jpg");
            Directory.CreateDirectory(DataFolder);
            using var bitmap = new SKBitmap(width, height);
            bitmap.Erase(SKColors.SeaGreen);
            using var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 80);
            File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        /// <summary>From the start: skips the video and signs in with the login form.</summary>
        protected Phone SignIn(string email, string password = "Beans-2024")
        {
            var phone = StartApp();
            phone.Tap("");
            phone.Type("Email", email);
            phone.Type("Password", password);
            phone.Tap("Log in");
            return phone;
        }

        /// <summary>Opens the side menu, then taps each text in turn.</summary>
        protected static Phone Menu(Phone phone, params string[] taps)
        {
            phone.Tap("menu_icon");
            foreach (var tap in taps)
                phone.Tap(tap);
            return phone;
        }

        /// <summary>From the start: Ada signs in and opens My experiment, then taps each text in turn.</summary>
        protected Phone MyExperiment(params string[] taps) => Menu(SignIn(Ada), taps.Prepend("My experiment").ToArray());

        /// <summary>The open dialog says text; the person answers it.</summary>
        protected static void Expect(Phone phone, string text, string answer = "OK")
        {
            Assert.Contains(text, phone.Dialog ?? "(no dialog)\n" + phone.Screen);
            phone.Answer(answer);
        }

        /// <summary>Whether the screen shows an item of each text.</summary>
        protected static bool Shows(Phone phone, params string[] texts) => texts.All(text => phone.Items.Any(item => item.Text == text));

        /// <summary>Taps the n-th tap (from 0) whose text is text.</summary>
        protected static void TapNth(Phone phone, string text, int n) => phone.Do($"tap {phone.Items.Where(item => item.Kind == "tap" && item.Text == text).ElementAt(n).Number}");

        /// <summary>Picks the item named name in the picker titled picker.</summary>
        protected static void Choose(Phone phone, string picker, string name)
        {
            var text = phone.Find(picker, "picker").Text;
            phone.Pick(picker, Array.IndexOf(text[(text.IndexOf("\" (") + 3)..^1].Split(" | "), name));
        }

        /// <summary>Taps the first empty cell and answers its prompt or sheet, whose title is title when named.</summary>
        protected static void Enter(Phone phone, string answer, string title = null)
        {
            phone.Tap("Tap to enter");
            if (title != null)
                Assert.Contains($"\"{title}\"", phone.Dialog ?? "(no dialog)");
            phone.Answer(answer);
        }

        public virtual void Dispose()
        {
            Phone?.Dispose();
            Server.Dispose();
            _server.StopAsync().GetAwaiter().GetResult();
            // Disposing the server frees its file watchers (inotify instances, a per-user limit).
            _server.DisposeAsync().AsTask().GetAwaiter().GetResult();
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
