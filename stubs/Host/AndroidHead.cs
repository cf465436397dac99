// The stand-in phone (a stand-in for the Android head and device): what the Android head registers
// for the app, and its image resizer (SkiaSharp).
using System;
using System.IO;
using System.Threading.Tasks;
using GalbeNor.Interfaces;
using NativeMedia;
using Prism;
using Prism.Ioc;
using SkiaSharp;

namespace Host
{
    public sealed class PlatformInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<IImageResizer>(new ImageResizer());
        }
    }

    /// <summary>Scales a photo so its longer side is at most maxSize (keeping the aspect) and encodes it as JPEG.</summary>
    public sealed class ImageResizer : IImageResizer
    {
        public async Task<byte[]> ResizeImage(IMediaFile photo, int maxSize)
        {
            var data = new MemoryStream();
            using (var stream = await photo.OpenReadAsync())
                await stream.CopyToAsync(data);
            data.Position = 0;
            using (var original = SKBitmap.Decode(data) ?? throw new InvalidDataException("The photo is not an image."))
            {
                var scale = Math.Min(1.0, (double)maxSize / Math.Max(original.Width, original.Height));
                var width = Math.Max(1, (int)Math.Round(original.Width * scale));
                var height = Math.Max(1, (int)Math.Round(original.Height * scale));
                using (var resized = original.Resize(new SKImageInfo(width, height), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear)))
                using (var image = SKImage.FromBitmap(resized))
                using (var jpeg = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                    return jpeg.ToArray();
            }
        }
    }
}
