/*
 * Starts the application by building an ApplicationController and calling its Run once base
 * startup has finished.
 */
using System.Windows;

namespace iPrintLite
{
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ApplicationController controller = new ApplicationController();
            controller.Run();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }
    }
}
