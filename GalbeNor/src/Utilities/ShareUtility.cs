/*
 * Hands links and image files to the platform share sheet through Xamarin.Essentials, reached
 * through one lazily created instance. ShareUrl and SharePhotoViaPhone are async void, so callers
 * cannot await them or catch their exceptions. SharePhotoViaGet downloads an image over HTTP into
 * the cache directory, shares the saved file and turns the HTTP outcome into a ServerResponse. A
 * network failure maps to NoInternet and any other exception to GenericException.
 */
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;

//.............//
//  NameSpace  //
//.............//

namespace GalbeNor.Utilities
{

    //................//
    //  Description   //
    // Can share text //
    // Can share file //
    //................//

    // Singleton
    public sealed class ShareUtility
    {
        private static ShareUtility _instance;
        public static ShareUtility Instance
        {
            get
            {
                // Created on first access; every later read returns that same object.
                if (_instance == null)
                {
                    _instance = new ShareUtility();
                }
                return _instance;
            }
        }
        private ShareUtility() { }
        #region Sharing methods

        public async void ShareUrl(string url)
        {
            await Share.RequestAsync(new ShareTextRequest { Uri = url });
        }

        public async void SharePhotoViaPhone(string photo)
        {
            await Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(photo)
                {
                    ContentType = "image/jpg"
                }
            });
        }

        public async Task<ServerResponse> SharePhotoViaGet(string url)
        {
            try
            {
                // Download image to local storage
                string fileName = "SharedImage.jpg";
                // The file name is fixed, so each download overwrites the image saved by the
                // previous call.
                string filePath = System.IO.Path.Combine(FileSystem.CacheDirectory, fileName);

                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    // On a failing status nothing is written or shared, but the response is still
                    // converted and returned below.
                    if (response.IsSuccessStatusCode)
                    {
                        // Read image data
                        byte[] imageData = await response.Content.ReadAsByteArrayAsync();

                        // Save image to local storage
                        System.IO.File.WriteAllBytes(filePath, imageData);

                        // Share image file
                        await Share.RequestAsync(new ShareFileRequest
                        {
                            File = new ShareFile(filePath)
                            {
                                ContentType = "image/jpg"
                            }
                        });
                    }
                    // Reached for both success and failure status codes, so the caller reads the
                    // result from the ServerResponse and not from an exception.
                    return await ServerResponse.FromHttpResponseMessageAsync(response);
                }
            }
            catch (HttpRequestException)
            {
                // Thrown when sending the request or reading its content fails at the network
                // level.
                return new ServerResponse(ResponseError.NoInternet);
            }
            catch (Exception)
            {
                // Covers everything else, such as a failed file write or share request.
                return new ServerResponse(ResponseError.GenericException);
            }
        }

        #endregion
    }
}
