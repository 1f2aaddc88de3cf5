/*
 * First sign-up page (8): shows the terms from the server and asks the user to agree. Next goes
 * on to the sign-up form (page 4) only after agreement; cancel returns to the login page.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Windows.Input;
    using 이미지무한생성기.Helper;

    public class Register1ViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        public Register1ViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        public string Name
        {
            get { return "Register1ViewModel"; }
        }

        private string _Term = null;
        /// <summary>The terms text, loaded from the server when the page first shows it.</summary>
        public string Term
        {
            get
            {
                if (_Term == null)
                    _Term = (string)ApiHelper.GETTerm()?["term"];
                return _Term;
            }
        }

        private bool _IsAgree = false;
        public bool IsAgree
        {
            get { return _IsAgree; }
            set
            {
                _IsAgree = value;
                OnPropertyChanged("IsAgree");
            }
        }

        private ICommand _NextCommand;
        public ICommand NextCommand
        {
            get
            {
                if (_NextCommand == null)
                {
                    _NextCommand = new RelayCommand(param =>
                    {
                        if (IsAgree)
                            MainWindowModel.VisibleIDX = 4;
                        else
                            Module_Main.ShowMessageBox(null, "약관에 동의해주세요.");
                    });
                }
                return _NextCommand;
            }
        }

        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(param => MainWindowModel.VisibleIDX = 0);
                }
                return _CancelCommand;
            }
        }
    }
}
