#pragma warning disable 1591

namespace GalbeNor.Droid {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
    static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
    }
		public partial class Style {
			static Style()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
}
}
#pragma warning restore 1591
