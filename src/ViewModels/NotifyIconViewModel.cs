/*
 * Backs the tray icon menu. It can show or hide the main window together with the optional sub and
 * extend windows held by Module_Main, log out through the linked MainWindowModel, or shut the
 * application down. Each command property builds a new DelegateCommand on every read.
 * DelegateCommand runs a stored Action and, when a CanExecuteFunc is given, uses it to allow or
 * block the command. Its CanExecuteChanged event rides on CommandManager.RequerySuggested, so WPF
 * re-queries it together with its other commands.
 */
namespace 이미지무한생성기.ViewModels
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    public class NotifyIconViewModel : ObservableObject
    {
        /// <summary>Icon에 마우스를 가져다 대면 나타나는 툴팁 내용
        /// </summary>
        public string NotifyText
        {
            get { return _NotifyText; }
            set
            {
                _NotifyText = value;
                OnPropertyChanged(nameof(NotifyText));
            }
        }

        /// <summary>구독 모델
        /// </summary>
        public MainWindowModel mainWindowModel { get; set; } = null;

        /// <summary>Icon에 마우스를 가져다 대면 나타나는 툴팁 내용
        /// </summary>
        protected string _NotifyText = "이미지무한생성기";

        /// <summary>프로그램 열기
        /// </summary>
        public ICommand ShowWindowCommand
        {
            get
            {
                return new DelegateCommand { CommandAction = () =>
                {
                    // Application.Current.MainWindow is pointed back at Module_Main._MainWindow
                    // before it is shown, so the shown window is always that one.
                    Application.Current.MainWindow = Module_Main._MainWindow;
                    Application.Current.MainWindow.Show();
                    if (Module_Main._SubWindow != null)
                        Module_Main._SubWindow.Show();
                    if (Module_Main._ExtendWindow != null)
                        Module_Main._ExtendWindow.Show();
                }};
            }
        }

        /// <summary>프로그램 트레이숨기기
        /// </summary>
        public ICommand HideWindowCommand
        {
            get
            {
                return new DelegateCommand
                {
                    CommandAction = () =>
                    {
                        // Hides whatever Application.Current.MainWindow currently refers to, plus
                        // any sub or extend window that exists.
                        Application.Current.MainWindow.Hide();
                        if (Module_Main._SubWindow != null)
                            Module_Main._SubWindow.Hide();
                        if (Module_Main._ExtendWindow != null)
                            Module_Main._ExtendWindow.Hide();
                    }
                };
            }
        }

        /// <summary>프로그램 닫기
        /// </summary>
        public ICommand ExitApplicationCommand
        {
            get
            {
                return new DelegateCommand { CommandAction = () => ExitApplication() };
            }
        }

        /// <summary>로그아웃
        /// </summary>
        public ICommand LogoutCommand
        { 
           get
            {
                return new DelegateCommand
                {
                    CommandAction = () =>
                    {
                        // Logs out only when a user is logged in, and only through
                        // mainWindowModel, which starts as null and must be assigned first.
                        if (Module_Main.IsLogin)
                        {
                            mainWindowModel.LogOut();
                        }
                    }
                };
            }
        }

        /// <summary>프로그램 닫기 명령 호출
        /// </summary>
        public void ExitApplication()
        {
            Application.Current.Shutdown();
        }
    }
     
    public class DelegateCommand : ICommand
    {
        /// <summary>실행명령
        /// </summary>
        public Action CommandAction { get; set; }

        /// <summary>실행 가능유무
        /// </summary>
        public Func<bool> CanExecuteFunc { get; set; }

        public void Execute(object parameter)
        {
            CommandAction();
        }

        public bool CanExecute(object parameter)
        {
            // With no CanExecuteFunc set, the command can always run.
            return CanExecuteFunc == null || CanExecuteFunc();
        }
         
        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so they fire whenever WPF
        /// suggests a re-query, not when this command changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
