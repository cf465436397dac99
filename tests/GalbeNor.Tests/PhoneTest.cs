using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using Host;
using Microsoft.AspNetCore.Builder;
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
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "galbenor-test-" + Guid.NewGuid().ToString("N"));

        readonly WebApplication _server;

        protected readonly HttpClient Server;

        protected Phone Phone { get; private set; }

        protected PhoneTest()
        {
            _server = StandInServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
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

        public virtual void Dispose()
        {
            Phone?.Dispose();
            Server.Dispose();
            _server.StopAsync().GetAwaiter().GetResult();
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
