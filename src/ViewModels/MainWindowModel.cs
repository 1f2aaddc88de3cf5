/*
 * Main window view model that owns every page view model and switches between them. The
 * constructor loads settings, runs the version check, registers the ten pages in a fixed order,
 * shows the login page, then fetches bank details and the newest notice title. Pages change mainly
 * by setting VisibleIDX, whose setter picks the page from PageViewModels by index and repaints the
 * tab colours, labels and visibility strings the window binds to. Most commands just set
 * VisibleIDX or call window helpers on Module_Main. Module_Main also holds the shared state: the
 * login flag, the last Yes/No answer, the worker threads and the main window itself.
 */
namespace 이미지무한생성기.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;
    using H.NotifyIcon;

    public class MainWindowModel : ObservableObject
    {
        /// <summary>트레이아이콘
        /// </summary> 
        public TaskbarIcon notifyIcon { get; set; } = null;

        #region ViewModel
        /// <summary>로그인 뷰 모델
        /// </summary> 
        public LoginViewModel LoginViewModel { get; set; } = null;

        /// <summary> 마이페이지 뷰 모델
        /// </summary> 
        public MyPageViewModel MyPageViewModel { get; set; } = null;

        /// <summary> 로딩 뷰 모델
        /// </summary> 
        public LoadingViewModel LoadingViewModel { get; set; } = null;

        /// <summary> 작업 뷰 모델
        /// </summary>
        public DataViewModel DataViewModel { get; set; } = null;

        /// <summary> 회원가입 뷰 모델
        /// </summary> 
        public RegisterViewModel RegisterViewModel { get; set; } = null;

        /// <summary> 비밀번호 찾기 뷰 모델
        /// </summary> 
        public PwdSearchViewModel PwdSearchViewModel { get; set; } = null;


        /// <summary> 공지사항 뷰 모델
        /// </summary> 
        public NoticeViewModel NoticeViewModel { get; set; } = null;

        /// <summary> 회원라이센스 발급 완료 , 비회원 라이센스 발급
        /// </summary> 
        public SignOKViewModel SignOKViewModel { get; set; } = null;

        /// <summary> 라이센스 발급 결제 
        /// </summary> 
        public PaymentViewModel PaymentViewModel { get; set; } = null;

        /// <summary> 회원가입 뷰 모델
        /// </summary> 
        public Register1ViewModel Register1ViewModel { get; set; } = null;


        #endregion

        /// <summary>
        /// Settings from the environment and the registry are read first. The version check runs
        /// next and may start the updater and request shutdown. Only after that are the page view
        /// models created and the first page shown.
        /// </summary>
        public MainWindowModel()
        {
            Module_Main.ReadEnvironmentInfo();
            Module_Registry.ClassesReadRegKey();
            Checkver();

            // The add order fixes each page's index: 0 login, 1 my page, 2 loading, 3 data, 4
            // register, 5 password search, 6 notice, 7 payment, 8 Register1, 9 SignOK. The
            // VisibleIDX setter and ChangeSize read PageViewModels by these numbers, so reordering
            // these lines changes which page each index shows.
            PageViewModels.Add(LoginViewModel = new LoginViewModel(this));
            PageViewModels.Add(MyPageViewModel = new MyPageViewModel(this));
            PageViewModels.Add(LoadingViewModel = new LoadingViewModel());
            PageViewModels.Add(DataViewModel = new DataViewModel(this));
            PageViewModels.Add(RegisterViewModel = new RegisterViewModel(this));
            PageViewModels.Add(PwdSearchViewModel = new PwdSearchViewModel(this));
            PageViewModels.Add(NoticeViewModel = new NoticeViewModel(this));
            PageViewModels.Add(PaymentViewModel = new PaymentViewModel(this));
            PageViewModels.Add(Register1ViewModel = new Register1ViewModel(this));
            PageViewModels.Add(SignOKViewModel = new SignOKViewModel(this));

            // This must come after every page is added, because the setter for index 0 reads
            // PageViewModels[0] and calls LoginViewModel.Initialize().
            VisibleIDX = 0;
            WinState = "Normal";

            // When the call returns null or another type, Module_Main.bankInformation keeps
            // whatever it held before; KatalkCommand later reads its qr value.
            Model.RepData bankData = Helper.ApiHelper.GetBankInfo();
            if (bankData != null)
            {
                Module_Main.bankInformation = bankData.resultData as Model.BankInformation ?? Module_Main.bankInformation;
            }

            // Only the title of the first item is shown. A null result, a result of another type
            // or an empty list leaves Notice null.
            Model.RepData boardData = Helper.ApiHelper.GetBoardItemDataList();
            if (boardData != null)
            {
                var list = boardData.resultData as ObservableCollection<Model.BoardItemData>;
                if (list != null && list.Count != 0)
                    Notice = list[0].b_title;
            }
        }

        #region MainWindow바인딩변수

        ///<summary>아이디
        ///</summary>
        private string _UserId = "";
        public string UserId
        {
            get { return _UserId; }
            set
            {
                _UserId = value;
                RaisePropertyChanged("UserId");
            }
        }


        /// <summary>
        /// Title of the first notice in the board list, filled once by the constructor.
        /// </summary>
        string _Notice;
        public string Notice
        {
            get
            {
                return _Notice;
            }
            set
            {
                _Notice = value;
                RaisePropertyChanged(nameof(Notice));
            }
        }

        ///<summary>남은 아이디 기간
        ///</summary>
        private string _DDay = "D-0";
        public string DDay
        {
            get { return _DDay; }
            set
            {
                _DDay = value;
                RaisePropertyChanged("DDay");
            }
        }

        ///<summary>라디오 버튼 Visiblity
        ///</summary>
        private string _IDX = "1";
        /// <summary>
        /// IDX, IDX1, Span and Span1 are switched together by HideGrid. While the panel is visible
        /// they hold 1, 0, 1, 2; while it is hidden they hold 0, 1, 2, 1.
        /// </summary>
        public string IDX
        {
            get { return _IDX; }
            set
            {
                _IDX = value;
                RaisePropertyChanged("IDX");
            }
        }

        private string _IDX1 = "0";
        public string IDX1
        {
            get { return _IDX1; }
            set
            {
                _IDX1 = value;
                RaisePropertyChanged("IDX1");
            }
        }

        private string _Span = "1";
        public string Span
        {
            get { return _Span; }
            set
            {
                _Span = value;
                RaisePropertyChanged("Span");
            }
        }

        private string _Span1 = "2";
        public string Span1
        {
            get { return _Span1; }
            set
            {
                _Span1 = value;
                RaisePropertyChanged("Span1");
            }
        }


        ///<summary>버튼숨김
        ///</summary>
        private string _Hide = "Visible";
        /// <summary>
        /// HideGrid compares against "Visible" only, so any other value counts as hidden and is
        /// switched back to "Visible".
        /// </summary>
        public string Hide
        {
            get { return _Hide; }
            set
            {
                _Hide = value;
                RaisePropertyChanged("Hide");
            }
        }

        ///<summary>페이지 체인지
        ///</summary>
        private string _FromWidth = "932";
        /// <summary>
        /// HideGrid sets FromWidth and ToWidth to the current window width and that width minus
        /// 168, in one order or the other. Most VisibleIDX branches reset FromWidth to "1100".
        /// </summary>
        public string FromWidth
        {
            get { return _FromWidth; }
            set
            {
                _FromWidth = value;
                RaisePropertyChanged("FromWidth");
            }
        }

        private string _ToWidth = "1100";
        public string ToWidth
        {
            get { return _ToWidth; }
            set
            {
                _ToWidth = value;
                RaisePropertyChanged("ToWidth");
            }
        }

        ///<summary>로그인버튼 상태
        ///</summary>
        private string _LoginState = " 로그인";
        /// <summary>
        /// Set to the login text by VisibleIDX indexes 0 and 2 and to the logout text by index 1;
        /// the leading space is part of the shown label.
        /// </summary>
        public string LoginState
        {
            get { return _LoginState; }
            set
            {
                _LoginState = value;
                RaisePropertyChanged("LoginState");
            }
        }

        ///<summary>로그인창 Title
        ///</summary>
        private string _Title = "로그인창";
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                RaisePropertyChanged("Title");
            }
        }

        ///<summary>로그인안됬을때 로그인버튼 Visible
        ///</summary>
        private string _LoginVisible1 = "Visible";
        /// <summary>
        /// LoginVisible1 and LoginVisible are always set to opposite values together: index 0 shows
        /// LoginVisible1, and indexes 1 and 3 show LoginVisible. Other indexes leave both as they
        /// were.
        /// </summary>
        public string LoginVisible1
        {
            get { return _LoginVisible1; }
            set
            {
                _LoginVisible1 = value;
                RaisePropertyChanged("LoginVisible1");
            }
        }

        ///<summary>로그인됬을때 로그인버튼 Visible
        ///</summary>
        private string _LoginVisible = "Hidden";
        public string LoginVisible
        {
            get { return _LoginVisible; }
            set
            {
                _LoginVisible = value;
                RaisePropertyChanged("LoginVisible");
            }
        }

        ///<summary>윈도우창 상태
        ///</summary>
        private string _WinState = string.Empty;
        /// <summary>
        /// Holds "Normal" or "Max"; WindowResotre keeps it in step with the real window state.
        /// </summary>
        public string WinState
        {
            get { return _WinState; }
            set
            {
                _WinState = value;
                OnPropertyChanged("WinState");
            }
        }

        ///<summary>마이페이지 탭 메뉴 색
        ///</summary>
        private string _MyPageColor = "Tranparent";
        public string MyPageColor
        {
            get { return _MyPageColor; }
            set
            {
                _MyPageColor = value;
                RaisePropertyChanged("MyPageColor");
            }
        }

        ///<summary>로그인 탭 메뉴 색
        ///</summary>
        private string _LoginColor = "Tranparent";
        public string LoginColor
        {
            get { return _LoginColor; }
            set
            {
                _LoginColor = value;
                RaisePropertyChanged("LoginColor");
            }
        }

        ///<summary>로그아웃  탭 메뉴 색
        ///</summary>
        private string _LogOutColor = "Tranparent";
        public string LogOutColor
        {
            get { return _LogOutColor; }
            set
            {
                _LogOutColor = value;
                RaisePropertyChanged("LogOutColor");
            }
        }

        ///<summary>데이터처리기 버튼 색
        ///</summary>
        private string _ExeBColor = "Tranparent";
        public string ExeBColor
        {
            get { return _ExeBColor; }
            set
            {
                _ExeBColor = value;
                RaisePropertyChanged("ExeBColor");
            }
        }

        ///<summary>데이터처리기 이미지 소스
        ///</summary>
        private string _DataImgSource = "/Resources/tab_icon01_off.png";
        /// <summary>
        /// Switched to the "on" icon only by VisibleIDX 3; every other branch that sets it uses the
        /// "off" icon.
        /// </summary>
        public string DataImgSource
        {
            get { return _DataImgSource; }
            set
            {
                _DataImgSource = value;
                RaisePropertyChanged("DataImgSource");
            }
        }

        ///<summary>작업실행 기능 버튼 폰트 색
        ///</summary>
        private string _ExeFontColor = "#676767";
        public string ExeFontColor
        {
            get { return _ExeFontColor; }
            set
            {
                _ExeFontColor = value;
                RaisePropertyChanged("ExeFontColor");
            }
        }

        ///<summary>작업실행 결과 좌측상단 라인 
        ///</summary>
        private string _ExeTabGradient;
        /// <summary>
        /// ExeTabGradient and ExeTabGradient1 get real colours only on the data page (index 3); the
        /// other branches that set them use a transparent value.
        /// </summary>
        public string ExeTabGradient
        {
            get { return _ExeTabGradient; }
            set
            {
                _ExeTabGradient = value;
                RaisePropertyChanged(nameof(ExeTabGradient));
            }
        }

        ///<summary>작업실행 결과 우측상단 라인
        ///</summary>
        private string _ExeTabGradient1;
        public string ExeTabGradient1
        {
            get { return _ExeTabGradient1; }
            set
            {
                _ExeTabGradient1 = value;
                RaisePropertyChanged(nameof(ExeTabGradient1));
            }
        }

      
        ///<summary>페이지 변경시 프로퍼티 값 넣기
        ///</summary>
        private int _VisibleIDX;
        /// <summary>
        /// The setter is the page switch. The int selects PageViewModels[value], and each branch
        /// also repaints the bound tab and label values for that page. Values outside 0 to 9 match
        /// no branch and only raise the change notification.
        /// </summary>
        public int VisibleIDX
        {
            get
            {
                return _VisibleIDX;
            }
            set
            {
                int shownIDX = _VisibleIDX;
                _VisibleIDX = value;
                // Login page: the logout tab is highlighted, the logged-out button set is shown,
                // and LoginViewModel is re-initialised on every visit.
                if (_VisibleIDX == 0)
                {
                    this.Title = "로그인";
                    LoginState = " 로그인";
                    MyPageColor = "Trasparent";
                    LoginColor = "Trasparent";
                    LogOutColor = "#3b3d4c";
                    ExeTabGradient1 = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeBColor = "Transparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    LoginVisible = "Hidden";
                    LoginVisible1 = "Visible";
                    CurrentPageViewModel = PageViewModels[0];
                    LoginViewModel.Initialize();
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 1)
                {
                    // When Module_Main.IsWorking(2) is true, the index goes back to the page shown,
                    // and the return skips the page switch and the VisibleIDX notification, so the
                    // view stays as it was.
                    if (Module_Main.IsWorking(2)) { _VisibleIDX = shownIDX; return; }
                    LoginState = " 로그아웃";
                    MyPageColor = "#3b3d4c";
                    LoginColor = "Trasparent";
                    LogOutColor = "Trasparent";
                    ExeTabGradient1 = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeBColor = "Transparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    LoginVisible = "Visible";
                    LoginVisible1 = "Hidden";
                    CurrentPageViewModel = PageViewModels[1];
                    FromWidth = "1100";
                    // Called after the page is made current, so the licence dates and progress are
                    // recomputed on every visit to my page.
                    MyPageViewModel.Intialize();
                }
                else if (_VisibleIDX == 2) 
                {
                    // Loading page: it repaints like the login page but leaves the login buttons'
                    // visibility alone and does not re-initialise LoginViewModel.
                    this.Title = "로그인";
                    LoginState = " 로그인";
                    MyPageColor = "Trasparent";
                    LoginColor = "Trasparent";
                    LogOutColor = "#3b3d4c";
                    ExeTabGradient1 = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeBColor = "Transparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    CurrentPageViewModel = PageViewModels[2];
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 3) { 
                    // Data page: this is the only branch that highlights the job tab, with
                    // gradients, a blue button, white text and the "on" icon.
                    if (Module_Main.IsWorking(1)) { _VisibleIDX = shownIDX; return; }
                    MyPageColor = "Trasparent";
                    LoginColor = "Trasparent";
                    LogOutColor = "Trasparent";
                    ExeTabGradient = "#FF566ff5";
                    ExeTabGradient1 = "#FF3b3d4c";
                    ExeBColor = "#FF5066DC";
                    ExeFontColor = "White";
                    DataImgSource = "/Resources/tab_icon01_on.png";
                    LoginVisible = "Visible";
                    LoginVisible1 = "Hidden";
                    CurrentPageViewModel = PageViewModels[3];
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 4)
                {
                    // Indexes 4 and 5 clear every tab highlight and differ only in the page they
                    // show.
                    MyPageColor = "Trasparent";
                    LoginColor = "Trasparent";
                    LogOutColor = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeTabGradient1 = "Trasparent";
                    ExeBColor = "Trasparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    CurrentPageViewModel = PageViewModels[4];
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 5)
                {
                    MyPageColor = "Trasparent";
                    LoginColor = "Trasparent";
                    LogOutColor = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeTabGradient1 = "Trasparent";
                    ExeBColor = "Trasparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    CurrentPageViewModel = PageViewModels[5];
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 6)
                {
                    MyPageColor = "Trasparent";
                    LoginColor = "#3b3d4c";
                    LogOutColor = "Trasparent";
                    ExeTabGradient = "Trasparent";
                    ExeTabGradient1 = "Trasparent";
                    ExeBColor = "Trasparent";
                    ExeFontColor = "#676767";
                    DataImgSource = "/Resources/tab_icon01_off.png";
                    CurrentPageViewModel = PageViewModels[6];
                    // Init starts a new background load of the notice list each time this page is
                    // chosen.
                    NoticeViewModel.Init();
                    FromWidth = "1100";
                }
                else if (_VisibleIDX == 7)
                {
                    // The payment page changes only the current page and calls
                    // PaymentViewModel.Init; the tab colours keep their previous values.
                    if (Module_Main.IsWorking(1)) { _VisibleIDX = shownIDX; return; }
                    CurrentPageViewModel = PageViewModels[7];
                    PaymentViewModel.Init();
                }
                else if (_VisibleIDX == 8)
                {
                    // Indexes 8 and 9 change only the window title and the page, under the same
                    // IsWorking(0) guard.
                    if (Module_Main.IsWorking(0)) { _VisibleIDX = shownIDX; return; }
                    this.Title = "회원가입";
                    CurrentPageViewModel = PageViewModels[8];
                }
                else if (_VisibleIDX == 9)
                {
                    if (Module_Main.IsWorking(0)) { _VisibleIDX = shownIDX; return; }
                    this.Title = "회원가입";
                    CurrentPageViewModel = PageViewModels[9]; 
                }

                // Raised last, after every bound value for the chosen page has been set.
                OnPropertyChanged("VisibleIDX");
            }
        }

        /// <summary>
        /// "0" in the normal window state and "6" when maximised; set by WindowResotre and
        /// ChangeSize.
        /// </summary>
        private string _margin = "0";
        public string margin
        {
            get { return _margin; }
            set
            {
                _margin = value;
                RaisePropertyChanged("margin");
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Each command is created on first read and cached, so the view always gets the same
        /// instance.
        /// </summary>
        private ICommand _changePageCommand;

        /// <summary>페이지변경 명령
        /// </summary>
        public ICommand ChangePageCommand
        {
            get
            {
                if (_changePageCommand == null)
                {
                    // The command can run only when its parameter is an IPageViewModel. It goes
                    // through ChangeViewModel, not VisibleIDX, so no tab colours, titles or
                    // IsWorking checks are applied.
                    _changePageCommand = new RelayCommand(
                        p => ChangeViewModel((IPageViewModel)p),
                        p => p is IPageViewModel);
                }

                return _changePageCommand;
            }
        }

        private ICommand _DataExcCommand;  // 작업실행으로 이동

        /// <summary>작업실행으로 이동
        /// </summary>
        public ICommand DataExcCommand
        {
            get
            {
                if (_DataExcCommand == null)
                {
                    _DataExcCommand = new RelayCommand(
                        param => VisibleIDX = 3);
                }

                return _DataExcCommand;
            }
        }


        /// <summary>
        /// Runs HideGridBtn, which does nothing while the loading page (index 2) is shown.
        /// </summary>
        private ICommand _HideCommand;

        /// <summary>버튼 숨기기 명령
        /// </summary>
        public ICommand HideCommand
        {
            get
            {
                if (_HideCommand == null)
                {
                    _HideCommand = new RelayCommand(
                        param => HideGridBtn());
                }

                return _HideCommand;
            }
        }

        private ICommand _WindowRestoreCommand;

        /// <summary>창 크기 명령
        /// </summary>
        public ICommand WindowRestoreCommand
        {
            get
            {
                if (_WindowRestoreCommand == null)
                {
                    _WindowRestoreCommand = new RelayCommand(
                        param => WindowResotre());
                }

                return _WindowRestoreCommand;
            }
        }

        /// <summary>
        /// Runs ChangeSize, which passes the resize to the data page and realigns the margin.
        /// </summary>
        private ICommand _ChangeSizeCommand;

        /// <summary>창 크기 명령
        /// </summary>
        public ICommand ChangeSizeCommand
        {
            get
            {
                if (_ChangeSizeCommand == null)
                {
                    _ChangeSizeCommand = new RelayCommand(
                        param => ChangeSize());
                }

                return _ChangeSizeCommand;
            }
        }

        /// <summary>
        /// Closing and minimising are delegated to Module_Main, acting on the window stored in
        /// Module_Main._MainWindow.
        /// </summary>
        private ICommand _WindowCloseCommand;
        /// <summary>창 닫기 명령
        /// </summary>
        public ICommand WindowCloseCommand
        {
            get
            {
                if (_WindowCloseCommand == null)
                {
                    _WindowCloseCommand = new RelayCommand(
                        param => Module_Main.WindowClose(Module_Main._MainWindow));
                }

                return _WindowCloseCommand;
            }
        }


        private ICommand _WindowMinimizeCommand;

        /// <summary>창 최소화 명령
        /// </summary>
        public ICommand WindowMinimizeCommand
        {
            get
            {
                if (_WindowMinimizeCommand == null)
                {
                    _WindowMinimizeCommand = new RelayCommand(
                        param => Module_Main.WindowMiniMize(Module_Main._MainWindow));
                }

                return _WindowMinimizeCommand;
            }
        }

        private ICommand _MyPageCommand;  

        /// <summary>마이페이지로 이동
        /// </summary>
        public ICommand MyPageCommand
        {
            get
            {
                if (_MyPageCommand == null)
                {
                    _MyPageCommand = new RelayCommand(
                        param => VisibleIDX = 1);
                }

                return _MyPageCommand;
            }
        }

        private ICommand _NoticeCommand;  

        /// <summary>공지사항 명령
        /// </summary>
        public ICommand NoticeCommand
        {
            get
            {
                if (_NoticeCommand == null)
                {
                    _NoticeCommand = new RelayCommand(
                        param => VisibleIDX = 6);
                }

                return _NoticeCommand;
            }
        }

        /// <summary>
        /// Runs LogOut, which asks for confirmation only when a user is logged in.
        /// </summary>
        private ICommand _UserLogOutCommand;  

        /// <summary>로그아웃 명령
        /// </summary>
        public ICommand UserLogOutCommand
        {
            get
            {
                if (_UserLogOutCommand == null)
                {
                    _UserLogOutCommand = new RelayCommand(
                        param => LogOut());
                }

                return _UserLogOutCommand;
            }
        }

        private ICommand _HomePageCommand;

        /// <summary>홈페이지 명령
        /// </summary>
        public ICommand HomePageCommand
        {
            get
            {
                if (_HomePageCommand == null)
                {
                    _HomePageCommand = new RelayCommand(
                        p => System.Diagnostics.Process.Start("https://www.imagegen.example/"));
                }

                return _HomePageCommand;
            }
        }

        /// <summary>
        /// Opens the qr value from the bank information that the constructor loaded. The command
        /// is off while no qr value is known.
        /// </summary>
        private ICommand _KatalkCommand;

        /// <summary>카톡 명령
        /// </summary>
        public ICommand KatalkCommand
        {
            get
            {
                if (_KatalkCommand == null)
                {
                    _KatalkCommand = new RelayCommand(
                        p => System.Diagnostics.Process.Start(Module_Main.bankInformation.qr),
                        p => !string.IsNullOrEmpty(Module_Main.bankInformation.qr));
                }

                return _KatalkCommand;
            }
        }



        #endregion

        private string _Ver = "Ver.1.0.0";
        /// <summary>
        /// Sent to ApiHelper.CheckUpdate at start-up to decide whether an update prompt is shown.
        /// </summary>
        public string Ver
        {
            get { return _Ver; }
            set
            {
                _Ver = value;
                RaisePropertyChanged("Ver");
            }
        }

        /// <summary>
        /// A false result from CheckUpdate means an update is offered. The Yes/No box is shown
        /// through the main window's dispatcher, and the answer is read back from
        /// Module_Main.MessageBox. Any answer other than yes leaves start-up running normally.
        /// </summary>
        private void Checkver()
        {
            if (!Helper.ApiHelper.CheckUpdate(Ver))
            {
                Module_Main._MainWindow.Dispatcher.Invoke(new System.Action(() =>
                {
                    Module_Main.ShowMessageBoxYesNo("업데이트 알림", "이전버전입니다 업그레이드 하시겠습니까?");
                }));

                if (!Module_Main.MessageBox)
                    return;

                // The updater receives four space-separated arguments: method, host, product name
                // and update path. It is started from the application's startup folder, and the
                // application then asks to shut down. An exception from starting the updater is
                // caught and ignored, and start-up continues.
                try
                {
                    string arg =string.Format("{0} {1} {2} {3}",
                                                Helper.ApiHelper.Method,
                                                Helper.ApiHelper.Host, 
                                                Productname,
                                                Helper.ApiHelper.UpdatePath);

                    Process.Start(System.Windows.Forms.Application.StartupPath + @"\UpdateModule.exe", arg);
                    Module_Main._MainWindow.Dispatcher.Invoke(new System.Action(() =>
                    {
                        System.Windows.Application.Current.Shutdown();
                    }));
                }
                catch (Exception)
                {
                }
            }
        }


        #region Constants

        public const string Protocol = "https://";
        public const string ServiceHOST = "imagegen.example";
        #endregion

        #region 이미지마스터명

        public static string Productname = "ImageMaster";
        public static string Classname = "imagemaster";

        #endregion


        #region Public Method
        /// <summary>
        /// 정보입력 버튼 숨김
        /// </summary>
        public void HideGridBtn()
        {
            // The panel cannot be toggled while the loading page is shown.
            if (VisibleIDX == 2)
                return;
            HideGrid();
        }

        /// <summary>
        /// Toggles the side panel. With ActualWidth 1100, hiding gives FromWidth "1100" and ToWidth
        /// "932" (1100 - 168); showing it again gives FromWidth "932" and ToWidth "1100".
        /// </summary>
        public void HideGrid()
        {
            if (Hide == "Visible")
            {
                Hide = "Hidden";
                IDX = "0";
                IDX1 = "1";
                Span = "2";
                Span1 = "1";
                FromWidth = Module_Main._MainWindow.ActualWidth.ToString();
                ToWidth = (Module_Main._MainWindow.ActualWidth - 168).ToString();
            }
            else
            {
                Hide = "Visible";
                IDX = "1";
                IDX1 = "0";
                Span = "1";
                Span1 = "2";
                FromWidth = (Module_Main._MainWindow.ActualWidth - 168).ToString();
                ToWidth = Module_Main._MainWindow.ActualWidth.ToString();
            }
        }
        /// <summary>창 크기 조정
        /// </summary>
        public void WindowResotre()
        {
            // Only the Normal state goes to Maximized; any other state, minimised included, is set
            // back to Normal.
            if (Module_Main._MainWindow.WindowState == WindowState.Normal)
            {
                Module_Main._MainWindow.WindowState = WindowState.Maximized;
                WinState = "Max";
                margin = "6";
            }

            else
            {
                Module_Main._MainWindow.WindowState = WindowState.Normal;
                margin = "0";
                WinState = "Normal";
            }
        }

        /// <summary>창 크기 조정
        /// </summary>
        private void ChangeSize()
        {
            // Relies on index 3 holding the DataViewModel added in the constructor.
            var vm = PageViewModels[3] as DataViewModel;
            vm.SizeChange();

            // The margin follows the window's current state: "6" when maximised, otherwise "0".
            if (Module_Main._MainWindow.WindowState != WindowState.Maximized)
            {
                margin = "0";
            }

            if (Module_Main._MainWindow.WindowState == WindowState.Maximized)
                margin = "6";
        }
        #endregion

        /// <summary>로그아웃
        /// </summary>
        public void LogOut()
        {
            // A logged-in user must confirm. A user who is not logged in is sent straight to the
            // login page without a prompt.
            if (Module_Main.IsLogin)
            {
                Module_Main.ShowMessageBoxYesNo(null, "로그아웃 하시겠습니까?");
                if (Module_Main.MessageBox)
                {
                     
                    // With auto-login on, the ID stays filled and only the password is cleared;
                    // otherwise both are cleared.
                    if (Module_Main.EnvironmentInfo.AutoLogin)
                    {
                        LoginViewModel.UserPW = "";
                    }
                    else { 
                        LoginViewModel.UserID = string.Empty;
                        LoginViewModel.UserPW = "";
                    }
                     
                    // Both worker threads are aborted and joined before DataReset, so the reset
                    // runs only after those threads have ended.
                    if (Module_Main.Main_thr != null && Module_Main.Main_thr.IsAlive)
                    {
                        Module_Main.Main_thr.Abort();
                        Module_Main.Main_thr.Join();
                    }

                    if (Module_Main.Thr_Worker != null && Module_Main.Thr_Worker.IsAlive)
                    {
                        Module_Main.Thr_Worker.Abort();
                        Module_Main.Thr_Worker.Join();
                    }

                    DataViewModel.DataReset();

                    // The login page is shown before IsLogin is cleared. MessageBox is then reset
                    // so later code does not read this yes as a new answer.
                    VisibleIDX = 0;
                    Module_Main.IsLogin = false;
                    Module_Main.MessageBox = false;
                }
            }
            else
            {
                VisibleIDX = 0;
            }
        }

        #region Page Method

        /// <summary>
        /// Created empty on first read, so the constructor can add to it without setting it up
        /// first.
        /// </summary>
        private List<IPageViewModel> _pageViewModels;
        public List<IPageViewModel> PageViewModels
        {
            get
            {
                if (_pageViewModels == null)
                    _pageViewModels = new List<IPageViewModel>();
                return _pageViewModels;
            }
        }

        private IPageViewModel _currentPageViewModel;
        public IPageViewModel CurrentPageViewModel
        {
            get
            {
                return _currentPageViewModel;
            }
            set
            {
                // Compared by reference, so setting the same page again raises no notification.
                if (_currentPageViewModel != value)
                {
                    _currentPageViewModel = value;
                    OnPropertyChanged("CurrentPageViewModel");
                }
            }
        }

        /// <summary>페이지 변경 명령
        /// </summary>
        /// <param name="viewModel"></param>
        public void ChangeViewModel(IPageViewModel viewModel)
        {
            // A view model that is not in the list yet is added at the end, at index 10 or higher,
            // which no VisibleIDX branch reaches. The lookup returns the same instance that was
            // passed in.
            if (!PageViewModels.Contains(viewModel))
                PageViewModels.Add(viewModel);

            CurrentPageViewModel = PageViewModels.FirstOrDefault(vm => vm == viewModel);
        }

        #endregion

     

    }
}
