/*
 * Compile-time constants shared by the plugin: the license module id used on the entry point, the
 * logging endpoints, and the values attached to every log event.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string SentryDsn = "https://PLACEHOLDER_SENTRY_KEY@sentry.example/1";
        public const string ElkUrl = "https://logs.example";
        public const string ReleaseVersion = "2.0.0.652762621";
        /// <summary>
        /// Used both as a log property and as the Sentry environment name.
        /// </summary>
        public const string ReleaseType = "dev";
        public const string ProjectName = "iiko-sailplay";
        public const string SourceName = "plugin";
        public const string PluginName = "SailPlayPlugin";
    }
}
