using System.Configuration;

namespace ZoomLa.Components
{
    public static class SiteConfig
    {
        public static class SiteInfo
        {
            /// <summary>
            /// Null when the key is missing from appSettings.
            /// </summary>
            public static string SiteName { get { return ConfigurationManager.AppSettings["SiteName"]; } }
            public static string SiteUrl { get { return ConfigurationManager.AppSettings["SiteUrl"]; } }
        }
    }
}
