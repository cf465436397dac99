/*
 * Wraps the outcome of an HTTP call: a success flag, the raw response text and a ResponseStatus,
 * with a generic subclass that also carries the body converted to T. The static factories turn an
 * HttpResponseMessage into either form, reading the body only for success codes.
 */
using GalbeNor.Enumerations;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace GalbeNor.Manager.Server
{
    public class ServerResponse
    {
        public bool IsSuccessful { get; private set; }

        public string Json { get; private set; }

        public ResponseStatus Status { get; set; }

        public ServerResponse(bool isSuccessful)
        {
            IsSuccessful = isSuccessful;
        }

        public ServerResponse(bool isSuccessful, string json)
        {
            IsSuccessful = isSuccessful;
            Json = json;
        }

        /// <summary>
        /// Status-only constructors leave IsSuccessful false and Json null; e.g. a 404 from the
        /// factory yields exactly that.
        /// </summary>
        public ServerResponse(System.Net.HttpStatusCode status)
        {
            Status = new ResponseStatus(status);
        }

        public ServerResponse(ResponseError error)
        {
            Status = new ResponseStatus(error);
        }

        public static async Task<ServerResponse> FromHttpResponseMessageAsync(HttpResponseMessage responseMessage)
        {
            if (responseMessage.IsSuccessStatusCode)
            {
                string json;

                if (responseMessage.Content != null)
                {
                    json = await responseMessage.Content.ReadAsStringAsync();
                }
                else
                {
                    json = null;
                }

                // This path sets no Status, unlike the generic factory.
                return new ServerResponse(true, json);
            }
            else
            {
                return new ServerResponse(responseMessage.StatusCode);
            }
        }
    }

    public class ServerResponse<T> : ServerResponse
    {
        public T Result { get; private set; }

        public ServerResponse(bool isSuccessful, T result) : base(isSuccessful)
        {
            Result = result;
        }

        public ServerResponse(System.Net.HttpStatusCode status) : base(status)
        {
            Result = default(T);
        }

        public ServerResponse(ResponseError error) : base(error)
        {
            Result = default(T);
        }

        /// <summary>
        /// Json is left null here; the body goes only into Result. Any conversion error is
        /// swallowed, leaving Result at default(T) while IsSuccessful stays as passed.
        /// </summary>
        public ServerResponse(string json, bool isSuccessful) : base(isSuccessful)
        {
            try
            {
                if (typeof(T) == typeof(string))
                {
                    // For T = string the raw body is used as is, since parsing it as JSON would
                    // expect a quoted literal.
                    Result = (T) Convert.ChangeType(json, typeof(T));
                }
                else
                {
                    Result = JsonConvert.DeserializeObject<T>(json);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides the base factory, so ServerResponse&lt;T&gt;.FromHttpResponseMessageAsync returns
        /// the typed response; a 2xx reply is marked successful even if its body does not
        /// deserialize.
        /// </summary>
        public new static async Task<ServerResponse<T>> FromHttpResponseMessageAsync(HttpResponseMessage responseMessage)
        {
            if (responseMessage.IsSuccessStatusCode)
            {
                string json = await responseMessage.Content.ReadAsStringAsync();

                return new ServerResponse<T>(json, true)
                {
                    Status = new ResponseStatus(responseMessage.StatusCode)
                };
            }
            else
            {
                return new ServerResponse<T>(responseMessage.StatusCode);
            }
        }
    }
}
