/*
 * Sign-up form (page 4). The ID and e-mail can be checked with the server, and a code is sent to
 * the phone. Join succeeds only when the typed code equals the one the server sent; the
 * sign-up-done page (9) follows. Cancel returns to the login page.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Windows.Input;
    using 이미지무한생성기.Helper;

    public class RegisterViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        /// <summary>The code the server sent to the phone; null until one is sent.</summary>
        private string CertNum = null;

        public RegisterViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        public string Name
        {
            get { return "RegisterViewModel"; }
        }

        #region Binding Property
        /// <summary>
        /// Both CheckID and Join use this ID; Join does not require the ID check to have been run
        /// first.
        /// </summary>
        private string _UserID = string.Empty;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; OnPropertyChanged("UserID"); }
        }

        /// <summary>
        /// RegisterView fills UserPW and UserPWCheck from password boxes; this class does not
        /// compare them, and both are passed to ConfirmJoin.
        /// </summary>
        private string _UserPW = string.Empty;
        public string UserPW
        {
            get { return _UserPW; }
            set { _UserPW = value; OnPropertyChanged("UserPW"); }
        }

        private string _UserPWCheck = string.Empty;
        public string UserPWCheck
        {
            get { return _UserPWCheck; }
            set { _UserPWCheck = value; OnPropertyChanged("UserPWCheck"); }
        }

        private string _UserName = string.Empty;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; OnPropertyChanged("UserName"); }
        }

        private string _UserPhone = string.Empty;
        public string UserPhone
        {
            get { return _UserPhone; }
            set { _UserPhone = value; OnPropertyChanged("UserPhone"); }
        }

        private string _UserEmail = string.Empty;
        public string UserEmail
        {
            get { return _UserEmail; }
            set { _UserEmail = value; OnPropertyChanged("UserEmail"); }
        }

        /// <summary>
        /// Join compares this text with CertNum as an exact string, so an extra space or a missing
        /// digit makes the comparison fail.
        /// </summary>
        private string _UserCertNum = string.Empty;
        public string UserCertNum
        {
            get { return _UserCertNum; }
            set { _UserCertNum = value; OnPropertyChanged("UserCertNum"); }
        }
        #endregion

        #region Command
        private ICommand _CheckIDCommand;
        public ICommand CheckIDCommand
        {
            get
            {
                // The check's result is not stored, so it only informs the user and does not gate
                // Join.
                if (_CheckIDCommand == null)
                    _CheckIDCommand = new RelayCommand(param => ApiHelper.CheckedID(UserID));
                return _CheckIDCommand;
            }
        }

        private ICommand _CheckEmailCommand;
        public ICommand CheckEmailCommand
        {
            get
            {
                if (_CheckEmailCommand == null)
                    _CheckEmailCommand = new RelayCommand(param => ApiHelper.CheckedEmail(UserEmail));
                return _CheckEmailCommand;
            }
        }

        private ICommand _CertPhoneCommand;
        public ICommand CertPhoneCommand
        {
            get
            {
                // Each press overwrites CertNum, so only the most recent code is accepted; if the
                // call yields null, Join refuses until a code has been received.
                if (_CertPhoneCommand == null)
                    _CertPhoneCommand = new RelayCommand(param => CertNum = ApiHelper.CertPhone(UserPhone));
                return _CertPhoneCommand;
            }
        }

        private ICommand _JoinCommand;
        public ICommand JoinCommand
        {
            get
            {
                if (_JoinCommand == null)
                    _JoinCommand = new RelayCommand(param => Join());
                return _JoinCommand;
            }
        }

        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // Goes back to the login page without clearing the fields or CertNum.
                if (_CancelCommand == null)
                    _CancelCommand = new RelayCommand(param => MainWindowModel.VisibleIDX = 0);
                return _CancelCommand;
            }
        }
        #endregion

        private void Join()
        {
            // Example: after code 123456 is sent, typing 123456 passes, but typing 12345 shows the
            // message; when no code has been sent, CertNum is null, so even an empty entry fails.
            if (CertNum == null || UserCertNum != CertNum)
            {
                Module_Main.ShowMessageBox(null, "인증번호를 확인해주세요.");
                return;
            }
            // The page moves to 9 only when ConfirmJoin returns true; otherwise the form keeps its
            // values so they can be corrected.
            if (ApiHelper.ConfirmJoin(UserID, UserPW, UserPWCheck, UserName, UserPhone, UserEmail))
                MainWindowModel.VisibleIDX = 9;
        }
    }
}
