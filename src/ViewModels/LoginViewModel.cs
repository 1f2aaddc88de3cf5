/*
 * Runs the login page: it holds the ID and password bound from the view, can preload saved
 * credentials for auto-login, and performs the login on a background thread. LoginCommand checks
 * the input and then starts LoadWorker, which runs Login(). Login() changes the main window
 * model's VisibleIDX through the UI dispatcher, calls ApiHelper.UserLogin and then LoginCHK,
 * stores the results in Module_Main, and on success starts a PayCheck thread. IsAutoLogin writes
 * through to Module_Main.EnvironmentInfo, so that setting is global state shared with Initialize
 * and Login(). The two-argument Login posts credentials to a server and fills the static
 * ExpireDate and RemainDate.
 */
using System;
using System.Windows.Input;
using 이미지무한생성기.Helper;
using 이미지무한생성기.Model;
using 이미지무한생성기.Properties;
using System.Threading;

namespace 이미지무한생성기.ViewModels
{
    public class LoginViewModel : ObservableObject, IPageViewModel
    {
        /// <summary>
        /// The shared main window model. The commands and the login flow set its VisibleIDX to
        /// change what the window shows.
        /// </summary>
        MainWindowModel _mainWindowModel;
        public string Name
        {
            get { return "LoginViewModel"; }
        }
        public LoginViewModel(MainWindowModel mainWindowModel)
        {
            _mainWindowModel = mainWindowModel;
            // Assigning through the property writes the same value back to
            // EnvironmentInfo.AutoLogin and also raises a change notification.
            IsAutoLogin = Module_Main.EnvironmentInfo.AutoLogin;
        }

        /// <summary>
        /// Thread that runs Login(). IsAliveLoadWorker checks it so that a second login cannot
        /// start while one is still running.
        /// </summary>
        public Thread LoadWorker;

        #region[프로퍼티]
        /// <summary>
        /// Initialize sets this to true once it completes, so later calls do nothing. It stays
        /// false when auto-login has no saved ID or password, so a later call tries again.
        /// </summary>
        public bool IsInitialize { get; set; } = false;
        private bool _IsLoadVisible = false;
        public bool IsLoadVisible
        {
            get { return _IsLoadVisible; }
            set
            {
                _IsLoadVisible = value;
                OnPropertyChanged("IsLoadVisible");
            }
        }
        private bool _IsAutoLogin = false;
        public bool IsAutoLogin
        {
            get { return _IsAutoLogin; }
            set
            {
                _IsAutoLogin = value;
                // Writing through keeps the global environment setting in step with the bound
                // checkbox value.
                Module_Main.EnvironmentInfo.AutoLogin = _IsAutoLogin;
                OnPropertyChanged("IsAutoLogin");
            }
        }

        private string _UserID = string.Empty;
        public string UserID
        {
            get { return _UserID; }
            set
            {
                _UserID = value;
                OnPropertyChanged("UserID");
            }
        }
        private string _UserPW = string.Empty;
        public string UserPW
        {
            get { return _UserPW; }
            set
            {
                _UserPW = value;
                OnPropertyChanged("UserPW");
            }
        }
        #endregion
        #region[메서드]
        /// <summary>
        /// Returns false when no worker has been created yet or when the last worker has finished.
        /// </summary>
        public bool IsAliveLoadWorker()
        {
            if (LoadWorker != null && LoadWorker.IsAlive)
                return true;
            else
                return false;
        }
        #endregion


        #region[버튼]
        private ICommand _UserLoginCommand;
        public ICommand UserLoginCommand
        {
            get
            {
                if (_UserLoginCommand == null)
                {
                    // The command is created on first access and then cached, so the binding
                    // always gets the same instance.
                    _UserLoginCommand = new RelayCommand(
                        param => LoginCommand()
                    );
                }
                return _UserLoginCommand;
            }
        }
        private ICommand _UserSingCommand;
        public ICommand UserSingCommand
        {
            get
            {
                if (_UserSingCommand == null)
                {
                    _UserSingCommand = new RelayCommand(
                        param => _mainWindowModel.VisibleIDX = 8
                    );
                }
                return _UserSingCommand;
            }
        }
        private ICommand _FindAccountCommand;
        public ICommand FindAccountCommand
        {
            get
            {
                if (_FindAccountCommand == null)
                {
                    _FindAccountCommand = new RelayCommand(
                        param => _mainWindowModel.VisibleIDX = 5
                    );
                }
                return _FindAccountCommand;
            }
        }
        #endregion

        #region[펑션]
        /// <summary>
        /// Always loads the saved ID. With auto-login on and both a saved ID and a saved password,
        /// it starts a login at once. If a worker is still running, it only shows a wait message
        /// and leaves IsInitialize false.
        /// </summary>
        public void Initialize()
        {
            if (!IsInitialize)
            {
                if (IsAliveLoadWorker())
                {
                    Module_Main.ShowMessageBox(null, "잠시만 기다려주세요.");
                }
                else
                {
                    UserID = Module_Main.EnvironmentInfo.LoginID;

                    if (Module_Main.EnvironmentInfo.AutoLogin)
                    {
                        UserPW = Module_Main.EnvironmentInfo.LoginPassword;

                        if (string.IsNullOrEmpty(UserID) || string.IsNullOrEmpty(UserPW))
                        {
                            // Returning here skips setting IsInitialize, so empty saved values
                            // don't block a later call.
                            return;
                        }

                        LoginCommand();
                    }

                    IsInitialize = true;
                }
            }

        }
        private void LoginCommand()
        {
            try
            {
                // Trim is used only for this check; the untrimmed values are what get sent. A null
                // value would make Trim throw, and the outer catch would log that exception.
                if (string.IsNullOrEmpty(UserID.Trim()))
                {
                    Module_Main.ShowMessageBox(null, "아이디를 입력해주세요.");
                    return;
                }
                if (string.IsNullOrEmpty(UserPW.Trim()))
                {
                    Module_Main.ShowMessageBox(null, "비밀번호를 입력해주세요.");
                    return;
                }

                // The loading flag is set before the busy check, so it turns on even when the wait
                // message is shown instead of a new login.
                IsLoadVisible = true;

                if (IsAliveLoadWorker())
                {
                    Module_Main.ShowMessageBox(null, "잠시만 기다려주세요.");
                }
                else
                {
                    // Exceptions from Login() are caught and logged inside the thread, because an
                    // unhandled exception on a thread would end the process. IsBackground lets the
                    // application exit without waiting for this thread.
                    LoadWorker = new Thread(() =>
                    {
                        try
                        {
                            Login();
                        }
                        catch (Exception ex)
                        {
                            Module_Main.SaveExceptionMessage(ex.ToString());
                        }
                    }) { IsBackground = true };

                    LoadWorker.Start();
                }
            }
            catch (ThreadAbortException)
            {
                #region Thread의 Abort 처리
                //스레드가 Abort 될때 예외처리를 발생합니다.
                #endregion
            }
            catch (Exception ex)
            {
                Module_Main.SaveExceptionMessage(ex.ToString());
            }
        }
        private void Login()
        {
            IsLoadVisible = true;

            // Invoke blocks until the UI thread has switched VisibleIDX to 2, and only then do the
            // network calls begin.
            Module_Main._MainWindow.Dispatcher.Invoke(new Action(() =>
            {
                _mainWindowModel.HideGrid();
                _mainWindowModel.VisibleIDX = 2;
            }));
            Module_Main.EnvironmentInfo.AutoLogin = IsAutoLogin;
            // LoginCHK runs only after UserLogin succeeds. Its resultData is cast with as, so a
            // result of another type leaves MyInfo null.
            bool re = ApiHelper.UserLogin(UserID, UserPW);
            if (re)
            {
                RepData repData = ApiHelper.LoginCHK(UserID, UserPW);
                if (repData != null)
                {
                    Module_Main.MyInfo = repData.resultData as MyInfo;
                    _mainWindowModel.UserId = UserID;
                    _mainWindowModel.MyPageViewModel.UserName = UserID;

                    if (!string.IsNullOrEmpty(Module_Main.EndDateTime))
                    {
                        // Gives the days from today's midnight to the end date. For example, an
                        // end date three days ahead gives 3 and "D-3", and 1234 days formats as
                        // "D-1,234".
                        double getTime = (DateTime.Parse(Module_Main.EndDateTime) - DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"))).TotalDays;
                        if (getTime > 0)
                        {
                            _mainWindowModel.DDay = "D-" + getTime.ToString("#,###");
                            _mainWindowModel.MyPageViewModel.DDay = "D-" + getTime.ToString("#,###");
                        }
                        else
                        {
                            _mainWindowModel.DDay = "D-0";
                            _mainWindowModel.MyPageViewModel.DDay = "D-0";
                        }
                    }
                }

                // The credentials are saved only when auto-login is on.
                if (Module_Main.EnvironmentInfo.AutoLogin)
                {
                    Module_Main.EnvironmentInfo.LoginID = UserID;
                    Module_Main.EnvironmentInfo.LoginPassword = UserPW;
                }
                Module_Main.IsLogin = true;


                //UI쓰레드 안전하게 호출 (unsafe호출 시 Viewmodel 프로퍼티 set에 문제가 생김.)
                Module_Main._MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // BeginInvoke queues this work without blocking, so the worker goes on to
                    // start the PayCheck thread right away.
                    _mainWindowModel.HideGrid();
                    _mainWindowModel.VisibleIDX = 1;
                }));

                // The thread is stored in Module_Main.Main_thr as well as in the local variable,
                // so other code can reach the PayCheck thread.
                Thread _Worker = Module_Main.Main_thr = new Thread(() =>
                {
                    ApiHelper.PayCheck();
                });
                _Worker.IsBackground = true;
                _Worker.Start();


            }
            else
            {

                //UI쓰레드 안전하게 호출 (unsafe호출 시 Viewmodel 프로퍼티 set에 문제가 생김.)
                Module_Main._MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A failed login sets the view back to VisibleIDX 0 and shows the message on
                    // the UI thread.
                    _mainWindowModel.HideGrid();
                    _mainWindowModel.VisibleIDX = 0;
                    Module_Main.ShowMessageBox("", "로그인 정보를 확인해주세요.", null);
                }));
            }
        }

        /// <summary>
        /// Sends the URL-escaped id and password, the hardware number and Classname as a form
        /// string through WebControllor.ServerSender. A "Y" result sets ExpireDate, a "MACPAY"
        /// result changes nothing, and any other result shows the server's message.
        /// </summary>
        public bool Login(string id, string pwd)
        {
            //실제 로그인 처리
            //로그인 요청 보내기

            Newtonsoft.Json.Linq.JObject recvJO = null;

            try
            {
                string loginUrl = "https://velrito.kr/lib/control.siso";
                recvJO = WebControllor.ServerSender(loginUrl,
                    "m_id=" + Uri.EscapeDataString(id ?? string.Empty) + "&m_pass=" + Uri.EscapeDataString(pwd ?? string.Empty) + "&dbControl=setMemberUserLoginCk&HARDWARE_NO=" + Module_Main.hdd() + "&m_lite_is=N" + "&CLASS=" + Classname + "&CONNECTCODE=PC" + "&siteUrl=velrito.kr");


                if (((string)recvJO["result"]).Equals("Y"))
                {
                    ExpireDate = (string)recvJO["expire_datetime"];

                    // The expiry is compared as text with the current time in "yyyy-MM-dd
                    // HH:mm:ss" form. This orders correctly only when the server value uses the
                    // same fixed-width layout. RemainDate is set only when the expiry is not yet
                    // past.
                    if (ExpireDate.CompareTo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) >= 0)
                    {
                        RemainDate = (string)recvJO["period"];
                    }
                }
                else if (((string)recvJO["result"]).Equals("MACPAY"))
                {

                }
                else
                {

                    // These view changes run on whichever thread calls this method, with no
                    // dispatcher involved.
                    _mainWindowModel.HideGrid();
                    _mainWindowModel.VisibleIDX = 0;
                    Module_Main.ShowMessageBox(null, (string)recvJO["message"]);
                }
            }
            catch (Exception ex)
            {
                _mainWindowModel.HideGrid();
                _mainWindowModel.VisibleIDX = 0;
                Module_Main.ShowMessageBox(null, ex.ToString());
            }

            // If ServerSender threw, recvJO stays null and the method returns false. Calling
            // "Y".Equals avoids a null reference when the result key is missing.
            return recvJO != null && "Y".Equals((string)recvJO["result"]);
        }
        #endregion

        #region[플래그]
        /// <summary>
        /// These fields are static, so every instance shares them and the values last between
        /// calls.
        /// </summary>
        public static string Classname = "imagemaster";
        public static string RemainDate = "-1";
        public static string ExpireDate = "-1";
        #endregion

    }
}
