/*
 * Find account (page 5): the server finds the ID by name and phone, and resets the password of
 * the member with that name, e-mail and phone. It shows the outcome itself.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Windows.Input;
    using 이미지무한생성기.Helper;

    public class PwdSearchViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        public PwdSearchViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        public string Name
        {
            get { return "PwdSearchViewModel"; }
        }

        #region Binding Property
        /// <summary>
        /// Both searches use UserName: FindID sends it with the phone, and FindPW sends it with the
        /// e-mail and the phone.
        /// </summary>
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
        #endregion

        #region Command
        /// <summary>
        /// Each command is made on its first read and then reused, so every binding gets the same
        /// instance.
        /// </summary>
        private ICommand _FindIDCommand;
        public ICommand FindIDCommand
        {
            get
            {
                // The name and phone go out as typed, with no check here, and any value FindID
                // returns is dropped.
                if (_FindIDCommand == null)
                    _FindIDCommand = new RelayCommand(param => ApiHelper.FindID(UserName, UserPhone));
                return _FindIDCommand;
            }
        }

        private ICommand _FindPWCommand;
        public ICommand FindPWCommand
        {
            get
            {
                // All three fields must match one member; on the member server stub, each
                // successful call replaces that member's password with a new temporary one.
                if (_FindPWCommand == null)
                    _FindPWCommand = new RelayCommand(param => ApiHelper.FindPW(UserName, UserEmail, UserPhone));
                return _FindPWCommand;
            }
        }

        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get
            {
                // Page 0 is the login page; the typed fields are not cleared here.
                if (_BackCommand == null)
                    _BackCommand = new RelayCommand(param => MainWindowModel.VisibleIDX = 0);
                return _BackCommand;
            }
        }
        #endregion
    }
}
