using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json;

using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPhotosPage : LoadingPage
	{
		public FilterPhotosPage ()
		{
			InitializeComponent ();
		}

		private DataTemplate CreateContentValueTypeTemplate ()
		{
			return new DataTemplate (() =>
			{
				var checkBox = new CustomCheckBox ();
				// "." binds the row item itself as the check box's text.
				checkBox.SetBinding (CustomCheckBox.AssociatedTextProperty, new Binding ("."));
				// The source abs makes the path read abs's BindingContext rather than the row
				// item, so every check box shares one selected list.
				checkBox.SetBinding (CustomCheckBox.AssociatedListProperty,
					new Binding ("BindingContext.SelectedPhotoFieldsContentValueTypesPresented", source: abs));
				return checkBox;
			});
		}
    }
}
