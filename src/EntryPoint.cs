/*
 * Plugin class the front API hosts. The constructor sets up Serilog and the plugin context,
 * initializes the view session, then runs the plugin with a shared stack for its disposable
 * subscriptions. Dispose undoes this in reverse: it stops the plugin, disposes the subscriptions
 * newest first, shuts down the view session, and finally flushes Serilog. Each stage catches its
 * own exceptions and writes them to the host log, so a failure in one stage does not stop the
 * stages after it.
 */
using Awesome.Iiko.ViewSession;
using Plugin.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Attributes.JetBrains;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Plugin
{
    [PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
    [UsedImplicitly]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Passed to SailPlayPlugin.Plugin.Run at construction and emptied in Dispose, newest entry
        /// first.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();
            // The constructor never throws; an exception is logged and the remaining steps are
            // skipped, so if logger setup fails, Run is never called.
            try
            {
                // Runs before Run, so the logger and plugin context exist by the time the plugin
                // starts.
                InitializeComponents();
                ViewSession.Initialize();
                SailPlayPlugin.Plugin.Run(subscriptions);
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }

        private void InitializeComponents()
        {
            InitializeLogger();
            SailPlayPlugin.PluginContext.Initialize();
        }

        private static void InitializeLogger()
        {
            // Every event carries four properties from Consts and goes to three sinks: an HTTP
            // endpoint with no queue size limit, Sentry for Warning and above, and the host log
            // through IikoSink.
            Log.Logger = new LoggerConfiguration().Enrich
                .WithProperty("ProjectName", Consts.ProjectName)
                .Enrich
                .WithProperty("SourceName", Consts.SourceName)
                .Enrich
                .WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich
                .WithProperty("ReleaseType", Consts.ReleaseType)
                    .WriteTo.Http(Consts.ElkUrl, queueLimitBytes: null)
                    .WriteTo.Sentry(o =>
                    {
                        o.Dsn = Consts.SentryDsn;
                        o.SendDefaultPii = true;
                        o.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                        o.Environment = Consts.ReleaseType;
                        o.Release = Consts.ReleaseVersion;
                        o.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Warning;
                        o.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
                        o.DefaultTags.Add("ProjectName", Consts.ProjectName);
                        o.DefaultTags.Add("SourceName", Consts.SourceName);
                        o.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                        o.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
                    })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        public void Dispose()
        {
            try
            {
                // InvalidComObjectException is ignored without logging and other exceptions are
                // logged; either way shutdown goes on to the subscriptions.
                SailPlayPlugin.Plugin.Stop();
            }
            catch (InvalidComObjectException)
            {
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // Pop runs before Dispose, so a subscription that throws is still removed and the loop
            // always ends.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (InvalidComObjectException)
                {
                }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }
            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // Serilog is closed at this point, so the final message goes directly to the host log.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
