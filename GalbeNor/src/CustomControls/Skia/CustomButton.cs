using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace GalbeNor.CustomControls.Skia
{
    /// <summary>
    /// A button drawn as an image with its children, e.g. a label, on top. A tap runs Command with
    /// CommandParameter.
    /// </summary>
    public class CustomButton : Grid
    {
        readonly Image _image;
        readonly TapGestureRecognizer _tapGesture;

        public CustomButton()
        {
            // The image is the first child, so it lies behind the content and lets taps through.
            _image = new Image
            {
                InputTransparent = true
            };
            _image.SetBinding(Image.SourceProperty, new Binding(nameof(UntappedImage), source: this));
            _image.SetBinding(Image.AspectProperty, new Binding(nameof(Aspect), source: this));

            _tapGesture = new TapGestureRecognizer();
            _tapGesture.Tapped += CustomButton_Tapped;
            GestureRecognizers.Add(_tapGesture);

            Children.Add(_image);
        }

        public static readonly BindableProperty UntappedImageProperty =
            BindableProperty.Create(nameof(UntappedImage), typeof(ImageSource), typeof(CustomButton));

        public ImageSource UntappedImage
        {
            get { return (ImageSource)GetValue(UntappedImageProperty); }
            set { SetValue(UntappedImageProperty, value); }
        }

        /// <summary>
        /// Kept for the pressed look, which needs the platform's touch events: a tap alone gives no
        /// pressed state to show it in.
        /// </summary>
        public static readonly BindableProperty TappedImageProperty =
            BindableProperty.Create(nameof(TappedImage), typeof(ImageSource), typeof(CustomButton));

        public ImageSource TappedImage
        {
            get { return (ImageSource)GetValue(TappedImageProperty); }
            set { SetValue(TappedImageProperty, value); }
        }

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CustomButton), Aspect.AspectFit);

        public Aspect Aspect
        {
            get { return (Aspect)GetValue(AspectProperty); }
            set { SetValue(AspectProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CustomButton));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CustomButton));

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        private void CustomButton_Tapped(object sender, EventArgs e)
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }
}
