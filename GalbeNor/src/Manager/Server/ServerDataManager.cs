/*
 * Wraps every HTTP call the app makes to its auth, news and API hosts, and returns each outcome as
 * a ServerResponse instead of throwing. Each public method builds a URL, may serialize a body with
 * Newtonsoft.Json, and passes it to one of the two MakeRequestAsync overloads. Those overloads
 * send the request through GetResponse and convert the HttpResponseMessage. Calls marked
 * refreshable retry once after a 401, using a fresh token from RequestAccessTokenAsync, which
 * saves it in secure storage under "jwt" where GetResponse reads it back for Client authorization.
 * Many API URLs include CurrentRound.Number, so that property is shared state that must be filled
 * before those calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Essentials = Xamarin.Essentials;
using GalbeNor.Enumerations;
using GalbeNor.Interfaces;
using GalbeNor.Model;
using GalbeNor.Model.News;
using GalbeNor.Model.User;
using GalbeNor.Model.Photo;
using GalbeNor.Utilities.Wrappers;

namespace GalbeNor.Manager.Server {
    /// <summary>
    /// Keeps no HttpClient between calls, because each request creates and disposes its own. The
    /// only state kept across calls is CurrentRound and what secure storage holds.
    /// </summary>
    public class ServerDataManager : IServerDataManager {
        // CONSTANT
        public const string AMAZON_ENDPOINT = "https://api.example/prod";

        /// <summary>
        /// This must be set before any method that builds a URL from CurrentRound.Number. My CSE,
        /// which leads to those methods, sets it on opening, even when the rounds fail to load.
        /// </summary>
        public Round CurrentRound { get; set; }

        /// <summary>
        /// Static and only concatenated, so it can be read without an instance, and it never passes
        /// through OnServer or any request in this class.
        /// </summary>
        public static string DeleteAccountUrl => AMAZON_ENDPOINT + "/user/account_delete_page/";

        /// <summary>
        /// Shared base form fields for the token request, plus the client id and realm used by
        /// signup and password reset. RequestAccessTokenAsync copies it before adding credentials,
        /// so this instance is never changed. It must not hold "username" or "password", because
        /// the collection initializer adds those keys with Add, which throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, string> _increaseDictionary = new Dictionary<string, string> () {
            { "grant_type", "http://auth0.com/oauth/grant-type/password-realm" },
            { "client_id", "YOUR_CLIENT_ID" },
            { "audience", "YOUR_AUDIENCE" },
            { "realm", "Increase-DB" },
            { "scope", "openid profile email" }
        };

        #region AUTO RESPONSE AND REQUEST MAKER

        /// <summary>
        /// Sends one request and converts the outcome to an untyped ServerResponse, never letting
        /// an exception escape. On a 401 with refreshable set, it refreshes the token and calls
        /// itself with refreshable false, so one call causes at most one refresh and one retry. If
        /// the refresh fails, the original 401 response is converted and returned. The first
        /// response is disposed only after the retry finishes, because the retry runs inside its
        /// using block.
        /// </summary>
        private async Task<ServerResponse> MakeRequestAsync (HttpMethod method, string url, AuthorizationType authorization, bool refreshable, HttpContent content = null) {
            try {
                using (HttpResponseMessage response = await GetResponse (method, url, authorization, content)) {
                    if (!response.IsSuccessStatusCode && response.StatusCode == System.Net.HttpStatusCode.Unauthorized && refreshable) {
                        if ((await RequestAccessTokenAsync ()).IsSuccessful)
                            return await MakeRequestAsync (method, url, authorization, false, content);
                    }
                    // Awaited inside the using block, so the body is read before the response is
                    // disposed.
                    return await ServerResponse.FromHttpResponseMessageAsync (response);
                }

            } catch (HttpRequestException) {
                // An HttpRequestException from sending, including one raised during the token
                // refresh, is reported as NoInternet.
                return new ServerResponse (ResponseError.NoInternet);
            } catch (Exception) {
                // Any other exception, raised anywhere in the send, the refresh or the conversion,
                // becomes GenericException, so callers only need to check the returned status.
                return new ServerResponse (ResponseError.GenericException);
            }
        }

        /// <summary>
        /// Same flow as the untyped overload, but the result is built by
        /// ServerResponse&lt;T&gt;.FromHttpResponseMessageAsync. The retry after a refresh also
        /// goes through this generic overload, so T is kept.
        /// </summary>
        private async Task<ServerResponse<T>> MakeRequestAsync<T> (HttpMethod method, string url, AuthorizationType authorization, bool refreshable, HttpContent content = null) {
            try {
                using (HttpResponseMessage response = await GetResponse (method, url, authorization, content)) {
                    if (!response.IsSuccessStatusCode && response.StatusCode == System.Net.HttpStatusCode.Unauthorized && refreshable) {
                        if ((await RequestAccessTokenAsync ()).IsSuccessful)
                            return await MakeRequestAsync<T> (method, url, authorization, false, content);
                    }
                    return await ServerResponse<T>.FromHttpResponseMessageAsync (response);
                }
            } catch (HttpRequestException) {
                return new ServerResponse<T> (ResponseError.NoInternet);
            } catch (Exception) {
                return new ServerResponse<T> (ResponseError.GenericException);
            }
        }

        /// <summary>
        /// Builds and sends a single request and returns the raw response, which the caller owns
        /// and disposes. The URL passes through OnServer first, and the authorization kind decides
        /// which headers are added.
        /// </summary>
        private async Task<HttpResponseMessage> GetResponse (HttpMethod method, string url, AuthorizationType authorization, HttpContent content = null) {
            using (HttpClient client = new HttpClient ()) {
                using (HttpRequestMessage request = new HttpRequestMessage (method, OnServer (url))) {
                    if (content != null)
                        request.Content = content;

                    // Client attaches the stored bearer token; Request adds the headers for the
                    // photo upload and no token; None adds nothing.
                    switch (authorization) {
                        case AuthorizationType.Client:
                            // Reads the token on every call, so a token saved by
                            // RequestAccessTokenAsync is used by the retry with no further step.
                            string token = await Essentials.SecureStorage.GetAsync ("jwt");
                            // Set on this call's own client, so the header ends when the call
                            // does.
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue ("Bearer", token);
                            break;
                        case AuthorizationType.Request:
                            // Assumes a body, since request.Content is dereferenced here.
                            // PutS3Async, the one caller that passes Request, always supplies one.
                            request.Content.Headers.Add ("Content-Type", "image/jpg");
                            request.Headers.Add ("X-Amz-Acl", "public-read");
                            break;
                        case AuthorizationType.None:
                            break;
                    }

                    // With the default completion option, SendAsync buffers the whole body before
                    // returning, so the response stays readable after the client is disposed when
                    // this method ends.
                    HttpResponseMessage response = await client.SendAsync (request);
                    // The content is the caller's and is sent again on the retry after a token
                    // refresh, so disposing the request must not dispose it.
                    request.Content = null;
                    return response;
                }
            }
        }

        /// <summary>
        /// With GALBENOR_SERVER set (an origin such as http://127.0.0.1:5080), what is addressed to
        /// the auth, api and news hosts goes to that origin, same path and query.
        /// </summary>
        private static string OnServer (string url) {
            string origin = Environment.GetEnvironmentVariable ("GALBENOR_SERVER");
            return string.IsNullOrEmpty (origin) ? url : System.Text.RegularExpressions.Regex.Replace (url, "^https://(auth|api|news)\\.example", origin.TrimEnd ('/'));
        }

        #endregion

        #region SERVER METHODS

        /// <summary>
        /// Gets a new access token with the email and password kept in secure storage and, on
        /// success, saves it under "jwt". It passes refreshable false, so a 401 from the token
        /// endpoint never leads to another refresh. On failure the stored token is left as it was,
        /// and the typed response is returned as a ServerResponse.
        /// </summary>
        public async Task<ServerResponse> RequestAccessTokenAsync () {
            string username = await Essentials.SecureStorage.GetAsync ("email");
            string password = await Essentials.SecureStorage.GetAsync ("password");

            // The copy constructor leaves the shared field unchanged when the credentials are
            // added, so nothing carries over between calls.
            Dictionary<string, string> body = new Dictionary<string, string> (_increaseDictionary) {
                { "username",username },
                { "password", password }
            };
            string url = "https://auth.example/oauth/token";
            // FormUrlEncodedContent sends the fields as an application/x-www-form-urlencoded body,
            // not as JSON.
            ServerResponse<Adapters.JwtAdapter> response = await MakeRequestAsync<Adapters.JwtAdapter> (HttpMethod.Post, url, AuthorizationType.None, false, content: new FormUrlEncodedContent (body));

            if (response.IsSuccessful) {
                Adapters.JwtAdapter adapter = response.Result;
                await Essentials.SecureStorage.SetAsync ("jwt", adapter.AccessToken);
            }
            return response;
        }

        /// <summary>
        /// Signs a user up on the auth host, taking the client id and connection from the shared
        /// field. No token is sent and no refresh is attempted.
        /// </summary>
        public async Task<ServerResponse> RegistrationAsync (User user) {
            OperationUser operation_user = new OperationUser (user) { Client_ID = _increaseDictionary["client_id"], Connection = _increaseDictionary["realm"] };
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (operation_user), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, "https://auth.example/dbconnections/signup", AuthorizationType.None, false, content: stringContent);
            }
        }

        public async Task<ServerResponse<User>> GetUserInfoAsync () {
            // Sends the stored token; after a 401 it refreshes once and retries.
            return await MakeRequestAsync<User> (HttpMethod.Get, "https://auth.example/userinfo", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> ResetPasswordAsync (string email) {
            // Only the email, client id and connection are set on this OperationUser, so the
            // serialized body carries just the address and the app's identifiers.
            OperationUser operation_user = new OperationUser () { Email = email, Client_ID = _increaseDictionary["client_id"], Connection = _increaseDictionary["realm"] };
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (operation_user), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, "https://auth.example/dbconnections/change_password", AuthorizationType.None, false, stringContent);
            }
        }

        public async Task<ServerResponse<List<News>>> GetNewsAsync () {
            // Fetched without authorization and without retry, then unwrapped from NewsAdapter
            // into a plain list.
            ServerResponse<Adapters.NewsAdapter> response = await MakeRequestAsync<Adapters.NewsAdapter> (HttpMethod.Get, $"https://news.example/news.json", AuthorizationType.None, false);
            // The three branches rebuild the response in the new type. Success carries the list,
            // an HTTP failure keeps its status code, and any other failure keeps its error kind,
            // such as NoInternet.
            if (response.IsSuccessful) {
                return new ServerResponse<List<News>> (true, response.Result.News);
            } else if (response.Status.IsFromHttp) {
                return new ServerResponse<List<News>> (response.Status.HttpStatus);
            } else {
                return new ServerResponse<List<News>> (response.Status.ErrorStatus);
            }
        }

        public async Task<bool> IsQuestionnaireAvailableAsync () {
            // Only success counts, so any failure, including no network, reads as not available.
            return (await MakeRequestAsync (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/questionnaire/en", AuthorizationType.Client, true)).IsSuccessful;
        }

        public async Task<ServerResponse<List<Photo>>> GetPhotosAsync () {
            // Lists photos with a GET on the endpoint root. AddPhotoAsync posts to the same root,
            // and update and delete append the photo id.
            return await MakeRequestAsync<List<Photo>> (HttpMethod.Get, AMAZON_ENDPOINT, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<string>> GetUploadSignedUrlAsync () {
            // The body is passed on as raw text from response.Json rather than deserialized;
            // failures are rebuilt with the same three branches as in GetNewsAsync.
            ServerResponse response = await MakeRequestAsync (HttpMethod.Get, AMAZON_ENDPOINT + $"/upload/", AuthorizationType.Client, true);
            if (response.IsSuccessful) {
                return new ServerResponse<string> (true, response.Json);
            } else if (response.Status.IsFromHttp) {
                return new ServerResponse<string> (response.Status.HttpStatus);
            } else {
                return new ServerResponse<string> (response.Status.ErrorStatus);
            }
        }

        public async Task<ServerResponse> PutS3Async (string signedUrl, byte [] photo) {
            // Uses the Request headers and no bearer token. Refreshable is false, so a 401 is
            // returned as it is.
            return await MakeRequestAsync (HttpMethod.Put, signedUrl, AuthorizationType.Request, false, new ByteArrayContent (photo));
        }

        public async Task<ServerResponse> AddPhotoAsync (Photo photo) {
            // The using disposes the body only after MakeRequestAsync returns, so the body is
            // still intact if a 401 leads to a refresh and a resend.
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (photo), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT, AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> UpdatePhotoAsync (Photo photo) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (photo), Encoding.UTF8, "application/json")) {
                // The photo's own Id picks the resource; the whole photo is serialized as the
                // body.
                return await MakeRequestAsync (HttpMethod.Put, AMAZON_ENDPOINT + $"/{photo.Id}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> DeletePhotoAsync (string idPhoto) {
            // The id is appended to the endpoint root as it is, with no escaping.
            return await MakeRequestAsync (HttpMethod.Delete, AMAZON_ENDPOINT + $"/{idPhoto}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> CheckUserRegistrationAsync () {
            // Returns only the status. GetRegistrationAsync sends the same GET and reads the body
            // as an ExperimentUser.
            return await MakeRequestAsync (HttpMethod.Get, AMAZON_ENDPOINT + $"/register", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> RegisterForExperimentAsync (ExperimentUser experimentUser) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (experimentUser), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/register", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<AcceptedUser>> CheckUserCSEStatusAsync (bool current = false) {
            // Example: with current false and CurrentRound.Number 2, uri is
            // "/fao/state?extended&round=2". With current true, CurrentRound is not read at all.
            string uri = current ? $"/fao/state?extended&current" : $"/fao/state?extended&round={CurrentRound.Number}";
            return await MakeRequestAsync<AcceptedUser> (HttpMethod.Get, AMAZON_ENDPOINT + uri, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<AcceptedUser>> CheckUserOldCSEStatusAsync () {
            // Uses "current" rather than CurrentRound, so it can run before a round is set.
            string url = AMAZON_ENDPOINT + $"/fao/state?extended&for_registration&current";
            return await MakeRequestAsync<AcceptedUser> (HttpMethod.Get, url, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<AcceptedUser>> GetUserCSEInfoAsync () {
            // Reads the current round's data as an AcceptedUser; ConfirmUserCSEInfoAsync posts
            // that type back.
            return await MakeRequestAsync<AcceptedUser> (HttpMethod.Get, AMAZON_ENDPOINT + $"/fao?extended&current", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> ConfirmUserCSEInfoAsync (AcceptedUser acceptedUser) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (acceptedUser), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/fao/confirm?current", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> ConfirmSMTAAsync (string materialSymbol) {
            // Sent as plain text, not JSON, so the symbol reaches the server without quotes.
            using (StringContent stringContent = new StringContent (materialSymbol, Encoding.UTF8, "text/plain")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/smta/confirm?current", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<string>> GetSMTASummaryAsync () {
            // The body is read as a single string result.
            return await MakeRequestAsync<string> (HttpMethod.Get, AMAZON_ENDPOINT + $"/smta?current", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> StartWithOldMaterial () {
            // Same path as StartExperimentWithOldMaterials, but the round is chosen with "current"
            // instead of CurrentRound, and there is no body.
            return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/fao/startwithold?current", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> ContactUsAsync (Message message) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (message), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/email", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<Codes>> GetStatusAsync (int round) {
            // The round is an argument here, not CurrentRound, so this works before CurrentRound
            // is set.
            ServerResponse<Utilities.JTWAdapters.CodesAdapter> response = await MakeRequestAsync<Utilities.JTWAdapters.CodesAdapter> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/status?round={round}", AuthorizationType.Client, true);
            if (response.IsSuccessful) {
                Utilities.JTWAdapters.CodesAdapter result = response.Result;
                // GetAdaptedObject converts the adapter into Codes. Failures are rebuilt with the
                // same three branches as in GetNewsAsync.
                return new ServerResponse<Codes> (true, result.GetAdaptedObject ());
            } else if (response.Status.IsFromHttp) {
                return new ServerResponse<Codes> (response.Status.HttpStatus);
            } else {
                return new ServerResponse<Codes> (response.Status.ErrorStatus);
            }
        }

        public async Task<ServerResponse<Codes>> GetOldStatusAsync () {
            // "previous" takes the place of a round number, so neither an argument nor
            // CurrentRound is needed.
            string url = AMAZON_ENDPOINT + $"/sowing/status?previous";
            ServerResponse<Utilities.JTWAdapters.CodesAdapter> response = await MakeRequestAsync<Utilities.JTWAdapters.CodesAdapter> (HttpMethod.Get, url, AuthorizationType.Client, true);
            if (response.IsSuccessful) {
                Utilities.JTWAdapters.CodesAdapter result = response.Result;
                return new ServerResponse<Codes> (true, result.GetAdaptedObject ());
            } else if (response.Status.IsFromHttp) {
                return new ServerResponse<Codes> (response.Status.HttpStatus);
            } else {
                return new ServerResponse<Codes> (response.Status.ErrorStatus);
            }
        }

        public async Task<ServerResponse> SetStatusAsync (ValidationPackageWrapper validationPackage, int round) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (validationPackage), Encoding.UTF8, "application/json")) {
                // Uses the round passed in, like GetStatusAsync, and sends the validation package
                // as JSON.
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/status?round={round}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<SowingLayout>> GetLayoutAsync () {
            // Reads CurrentRound.Number, as do the sowing, beans, skill, rankings and data calls
            // below.
            return await MakeRequestAsync<SowingLayout> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/layout?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> SetLayoutAsync (SowingLayout layout) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (layout), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/layout?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> SetAssignmentsAsync (SowingLayout layout) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (layout), Encoding.UTF8, "application/json")) {
                // Sends the whole layout, but to the assignments subpath instead of the layout
                // path.
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/layout/assignments?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> SetEnabledBeansAsync (List<BeanSample> enabledBeans) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (enabledBeans), Encoding.UTF8, "application/json")) {
                // The list is serialized as a JSON array.
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/layout/enabledbeans?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<List<BeanSample>>> GetAllAvailableBeansAsync () {
            return await MakeRequestAsync<List<BeanSample>> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/beans/all?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> StartExperimentWithOldMaterials () {
            // Same path as StartWithOldMaterial, with the round taken from CurrentRound.
            return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/fao/startwithold?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<RoundRegistrationAvailability>> GetRoundRegistrationAvailability () {
            // Sends no token and is not refreshable, so it needs no stored token.
            return await MakeRequestAsync<RoundRegistrationAvailability> (HttpMethod.Get, AMAZON_ENDPOINT + $"/register/available", AuthorizationType.None, false);
        }

        public async Task<ServerResponse<SowingData>> GetDataAsync () {
            return await MakeRequestAsync<SowingData> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/data?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> SetDataAsync (SowingData data) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (data), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/data?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<SowingDataStatus>> GetSowingStatusAsync (bool current = false) {
            // Example: with current false and CurrentRound.Number 3, uri is
            // "/sowing/data/status?round=3". With current true, CurrentRound is not read.
            string uri = current ? $"/sowing/data/status?current" : $"/sowing/data/status?round={CurrentRound.Number}";
            return await MakeRequestAsync<SowingDataStatus> (HttpMethod.Get, AMAZON_ENDPOINT + uri, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<StatusRegistrationRound2>> CheckUserRegistrationRound2Async () {
            return await MakeRequestAsync<StatusRegistrationRound2> (HttpMethod.Get, AMAZON_ENDPOINT + $"/register/status", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<ExperimentUser>> GetRegistrationAsync () {
            return await MakeRequestAsync<ExperimentUser> (HttpMethod.Get, AMAZON_ENDPOINT + $"/register", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> AddRegistrationAsync (ExperimentUser experimentUser, bool old = false, bool recover = false) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (experimentUser), Encoding.UTF8, "application/json")) {
                // C# formats bool as "True" or "False", so old true and recover false give
                // "/register?old=True&recover=False".
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/register?old={old}&recover={recover}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> UpdateRegistrationAsync (ExperimentUser experimentUser) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (experimentUser), Encoding.UTF8, "application/json")) {
                // PUT replaces the registration, while DELETE in RevokeRegistrationAsync removes
                // it, both on the same path.
                return await MakeRequestAsync (HttpMethod.Put, AMAZON_ENDPOINT + $"/register", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse> RevokeRegistrationAsync () {
            return await MakeRequestAsync (HttpMethod.Delete, AMAZON_ENDPOINT + $"/register", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<SkillLevelJsonClass>> GetSkillLevelAsync () {
            return await MakeRequestAsync<SkillLevelJsonClass> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/skill?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> SetSkillLevelAsync (Enumerations.SkillLevel skillLevel) {
            // Wraps the enum in SkillLevelJsonClass, so the posted body has the same shape that
            // GetSkillLevelAsync reads.
            SkillLevelJsonClass skillLevelJsonClass = new SkillLevelJsonClass () {
                SkillLevel = skillLevel
            };
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (skillLevelJsonClass), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/skill?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<SeedExchangeStatusJsonClass>> GetSeedExchangeStatusAsync () {
            return await MakeRequestAsync<SeedExchangeStatusJsonClass> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/status", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<List<Sender>>> GetSendersAsync () {
            return await MakeRequestAsync<List<Sender>> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/users", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<SeedExchangeMaterial>> GetMaterialsAsync (string id) {
            // The id is appended without escaping, so "42" gives "/exchange/users/42".
            return await MakeRequestAsync<SeedExchangeMaterial> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/users/" + id, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> SelectUserForExchangeAsync (string id) {
            // The anonymous object serializes as {"id":...}, keeping the property name as written.
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (new { id }), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/exchange/select", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<PendingExchangeRequest>> GetPendingRequest () {
            return await MakeRequestAsync<PendingExchangeRequest> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/pending/sender", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> AcceptExchange () {
            // Posts with no body; the request carries only the token.
            return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/exchange/accept", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> RefuseExchange () {
            return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + "/exchange/refuse", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<SenderStatus>> GetSenderStatus () {
            return await MakeRequestAsync<SenderStatus> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/sender", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> UpdateSenderStatus (SenderStatus status) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (status), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Put, AMAZON_ENDPOINT + $"/exchange/sender", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<List<SeedRequest>>> GetSenderAcceptedRequests () {
            return await MakeRequestAsync<List<SeedRequest>> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/sender/list", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<PendingExchangeRequest>> GetExchangeDetail (string id) {
            // The id is appended raw, as in GetMaterialsAsync.
            return await MakeRequestAsync<PendingExchangeRequest> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/detail/" + id, AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<PendingExchangeRequest>> GetPendingExchangeRecipient () {
            return await MakeRequestAsync<PendingExchangeRequest> (HttpMethod.Get, AMAZON_ENDPOINT + $"/exchange/pending/recipient", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<List<int>>> GetTraitRankings () {
            // The rankings come back as a list of ints, the same shape that SetTraitRankings
            // posts.
            return await MakeRequestAsync<List<int>> (HttpMethod.Get, AMAZON_ENDPOINT + $"/sowing/rankings?round={CurrentRound.Number}", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse> SetTraitRankings (List<int> traitRankings) {
            using (StringContent stringContent = new StringContent (Newtonsoft.Json.JsonConvert.SerializeObject (traitRankings), Encoding.UTF8, "application/json")) {
                return await MakeRequestAsync (HttpMethod.Post, AMAZON_ENDPOINT + $"/sowing/rankings?round={CurrentRound.Number}", AuthorizationType.Client, true, content: stringContent);
            }
        }

        public async Task<ServerResponse<List<Round>>> GetAllRounds () {
            // Needs no round, so it can run while CurrentRound is still unset.
            return await MakeRequestAsync<List<Round>> (HttpMethod.Get, AMAZON_ENDPOINT + $"/fao/allrounds", AuthorizationType.Client, true);
        }

        public async Task<ServerResponse<UpdateCheck>> CheckUpdateAsync () {
            string version = Essentials.AppInfo.VersionString;
            // Any platform other than iOS reports "android". Example: version "1.4.0" on iOS gives
            // "/versioncheck?version=1.4.0&os=ios". Neither value is URL-escaped.
            string os = Essentials.DeviceInfo.Platform == Essentials.DevicePlatform.iOS ? "ios" : "android";
            return await MakeRequestAsync<UpdateCheck> (HttpMethod.Get, AMAZON_ENDPOINT + "/versioncheck?version=" + version + "&os=" + os, AuthorizationType.None, true);
        }

        #endregion
    }
}
