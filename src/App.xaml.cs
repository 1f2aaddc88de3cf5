using System.Windows;
using H.NotifyIcon;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기
{
    /// <summary>
    /// The start: shows the main window and the tray icon, linked to the window's model, and
    /// saves the login settings when the program exits.
    /// </summary>
    public partial class App : Application
    {
        private TaskbarIcon notifyIcon;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow window = new MainWindow();
            MainWindowModel model = (MainWindowModel)window.DataContext;
            window.Show();

            notifyIcon = (TaskbarIcon)FindResource("NotifyIcon");
            notifyIcon.DataContext = new NotifyIconViewModel { mainWindowModel = model };
            notifyIcon.ForceCreate();
            model.notifyIcon = notifyIcon;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            notifyIcon?.Dispose();
            Module_Main.EnvironmentInfo?.Save();
            base.OnExit(e);
        }
    }
}
