// Stand-in for the view-session library, which no registry serves. The real one runs the
// plug-in's windows on a UI thread of their own; this thread shows nothing and waits for Shutdown.
using System.Threading;

namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        private static readonly ManualResetEventSlim shutdown = new ManualResetEventSlim();
        private static Thread uiThread;

        public static void Initialize()
        {
            shutdown.Reset();
            uiThread = new Thread(() => shutdown.Wait()) { IsBackground = true };
            uiThread.Start();
        }

        public static void Shutdown()
        {
            shutdown.Set();
            uiThread?.Join();
        }
    }
}
