/*
 * Page whose content comes only from its XAML markup, which is loaded when the page is
 * constructed.
 */
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class SkillLevelExpertPage : LoadingPage
    {
        public SkillLevelExpertPage()
        {
            InitializeComponent();
        }
    }
}
