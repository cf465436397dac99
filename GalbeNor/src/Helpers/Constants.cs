namespace GalbeNor.Helpers
{
    public static class Constants
    {
        public static class Strings
        {
            /// <summary>
            /// Base of the tutorial pages, with no trailing slash: the paths that follow start
            /// with "/".
            /// </summary>
            public const string ServerBaseUrl = "https://service.example/prod";
        }
    }
}
