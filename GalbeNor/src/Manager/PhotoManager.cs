/*
 * Takes a photo with the camera or picks one from the gallery, then saves a resized JPEG copy in a
 * photos folder under the documents directory and returns its path. TakePhotoAsync first calls
 * HasPermissionsAsync, which checks and requests each permission through
 * CheckAndRequestPermissionAsync. It then picks the source from the PhotoEnum value and hands the
 * media file to LoadPhotoAsync, which does the resizing and writing. Denied permissions, cancels,
 * unsupported cases and exceptions all reach the caller as null.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalbeNor.Enumerations;
using GalbeNor.Interfaces;
using NativeMedia;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;

namespace GalbeNor.Manager
{
    public class PhotoManager : IPhotoManager
    {
        /// <summary>
        /// Passed unchanged to IImageResizer.ResizeImage for every saved photo.
        /// </summary>
        private const int MAX_IMAGE_SIZE = 1024;
        
        /// <summary>
        /// Load a photo saved on the smartphone
        /// </summary>
        /// <param name="place">Indicate if it's the photo with or without flower</param>
        /// <returns>String Path</returns>
        public async Task<string> TakePhotoAsync(PhotoEnum place)
        {
            try
            {
                // Both permissions are checked before any branch, so a gallery pick is refused too
                // when camera access is denied.
                if(!await HasPermissionsAsync())
                    return null;
                // If capture is unsupported, control falls through to the gallery test, which
                // fails for WITHOUT_FLOWER, so null is returned; any other enum value also ends at
                // null.
                if (place == PhotoEnum.WITHOUT_FLOWER && MediaGallery.CheckCapturePhotoSupport())
                {
                    return await LoadPhotoAsync(await MediaGallery.CapturePhotoAsync());
                }

                if (place == PhotoEnum.GALLERY)
                {

                    var result = await MediaGallery.PickAsync(1, MediaFileType.Image);
                    // FirstOrDefault yields null when nothing was picked, and LoadPhotoAsync
                    // treats that as a cancel.
                    return await LoadPhotoAsync(result.Files.FirstOrDefault());
                }

                return null;
            }
            catch (Exception e)
            {
                // The exception is only printed, so callers cannot tell it apart from a cancel.
                Console.WriteLine(e.Message);
                return null;
            }
        }

        private async Task<bool> HasPermissionsAsync()
        {

            // Due to timing issue on older version of android, we have to break out the requests
            var cameraStatus = await CheckAndRequestPermissionAsync<Permissions.Camera>();
            var hasCamera = cameraStatus == PermissionStatus.Granted;
            bool hasFilePermissions = true;

            //Find out if we are dealing w/ Android 10 or below- this is only an issue on pre-Q devices
            if (Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major < 11)
            { 
                var filePermissions =   await CheckAndRequestPermissionAsync<Permissions.StorageRead>();
                hasFilePermissions = filePermissions == PermissionStatus.Granted;
            } 

            return hasCamera && hasFilePermissions;
            
        }

        private static string BasePhotoPath =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "photos");

        private static async Task<string> LoadPhotoAsync(IMediaFile photo)
        {
            // canceled
            if (photo == null)
                return null;
            if (!Directory.Exists(BasePhotoPath))
                Directory.CreateDirectory(BasePhotoPath);
            // save the file into local storage
            var newFile = Path.Combine(BasePhotoPath, Guid.NewGuid().ToString() + ".jpg");
            // Resolved from the Prism container on each call, so IImageResizer must be registered
            // before the first photo is saved.
            var imageResizer = ContainerLocator.Container.Resolve<IImageResizer>();

            File.WriteAllBytes(newFile, await imageResizer.ResizeImage(photo, MAX_IMAGE_SIZE));

            return newFile;
        }

        private async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>()
            where T : Xamarin.Essentials.Permissions.BasePermission, new()
        {
            // The initial value is returned only when the check already says Granted; otherwise
            // the request's answer replaces it, e.g. Denied on check leads to a prompt whose
            // result is returned.
            var status = PermissionStatus.Granted;

            // Check status
            var checkStatus = await Xamarin.Essentials.Permissions.CheckStatusAsync<T>();
            if (checkStatus != PermissionStatus.Granted)
            {
                status = await Xamarin.Essentials.Permissions.RequestAsync<T>();
            }

            return status;
        }

    }
}
