using System;
using System.IO;
using Host;
using Xunit;

// Application.Current, the platform services and the container are static: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalbeNor.Tests
{
    /// <summary>
    /// A test that runs the app on the stand-in phone as a person would, with a device storage folder
    /// of its own.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "galbenor-test-" + Guid.NewGuid().ToString("N"));

        protected Phone Phone { get; private set; }

        protected PhoneTest()
        {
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

        public virtual void Dispose()
        {
            Phone?.Dispose();
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
