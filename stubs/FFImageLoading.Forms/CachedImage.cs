// Stand-in for CachedImage of the FFImageLoading.Forms package: a view that shows an ImageSource.
// Nothing is downloaded or decoded here, so Success is never raised.
using System;
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        /// <summary>
        /// A XAML string goes through ImageSourceConverter: an http(s) address or a bundled image name.
        /// </summary>
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public Aspect Aspect
        {
            get { return (Aspect)GetValue(AspectProperty); }
            set { SetValue(AspectProperty, value); }
        }

        /// <summary>
        /// Visual only: nothing is decoded, so there is nothing to downsample.
        /// </summary>
        public bool DownsampleToViewSize
        {
            get { return (bool)GetValue(DownsampleToViewSizeProperty); }
            set { SetValue(DownsampleToViewSizeProperty, value); }
        }

        /// <summary>
        /// Kept for the XAML and the code that fill it; nothing applies them.
        /// </summary>
        public List<ITransformation> Transformations { get; } = new List<ITransformation>();

#pragma warning disable 0067
        /// <summary>
        /// Raised after a real load. No load happens here, so this is never raised.
        /// </summary>
        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;
#pragma warning restore 0067
    }
}
