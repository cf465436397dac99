// Stand-in for Label of the Forms9Patch package: a Xamarin.Forms Label with the HTML text, line count and
// fitting properties the app sets. Fitting is visual; the host shows HtmlText and raises link taps.
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Forms9Patch
{
    public class Label : Xamarin.Forms.Label
    {
        public static readonly BindableProperty HtmlTextProperty =
            BindableProperty.Create(nameof(HtmlText), typeof(string), typeof(Label), null);

        public static readonly BindableProperty LinesProperty =
            BindableProperty.Create(nameof(Lines), typeof(int), typeof(Label), 0);

        public static readonly BindableProperty AutoFitProperty =
            BindableProperty.Create(nameof(AutoFit), typeof(AutoFit), typeof(Label), AutoFit.None);

        /// <summary>
        /// Text with HTML markup; each &lt;a href="..."&gt; in it is a link.
        /// </summary>
        public string HtmlText
        {
            get { return (string)GetValue(HtmlTextProperty); }
            set { SetValue(HtmlTextProperty, value); }
        }

        /// <summary>
        /// The number of lines the text is fitted to.
        /// </summary>
        public int Lines
        {
            get { return (int)GetValue(LinesProperty); }
            set { SetValue(LinesProperty, value); }
        }

        public AutoFit AutoFit
        {
            get { return (AutoFit)GetValue(AutoFitProperty); }
            set { SetValue(AutoFitProperty, value); }
        }

        /// <summary>
        /// Raised when a link in HtmlText is tapped.
        /// </summary>
        public event EventHandler<ActionTagEventArgs> ActionTagTapped;

        /// <summary>
        /// Raises ActionTagTapped for the link href, as a renderer does when its link is tapped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SendActionTagTapped(string href)
        {
            ActionTagTapped?.Invoke(this, new ActionTagEventArgs(href));
        }
    }
}
