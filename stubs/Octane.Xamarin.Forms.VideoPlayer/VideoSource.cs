// Stand-in for VideoSource of the Octane.Xamarin.Forms.VideoPlayer package: the video to play. Nothing is decoded,
// so only its presence counts.
using System;
using System.Reflection;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    public class VideoSource
    {
        private VideoSource()
        {
        }

        /// <summary>
        /// A video embedded in assembly. Throws when the assembly has no such resource.
        /// </summary>
        public static VideoSource FromResource(string resource, Assembly assembly)
        {
            if (assembly.GetManifestResourceInfo(resource) == null)
                throw new ArgumentException($"{assembly.GetName().Name} has no embedded resource {resource}.", nameof(resource));

            return new VideoSource();
        }
    }
}
