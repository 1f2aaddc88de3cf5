/*
 * Sign-up done (page 9): tells the user the member was made and leads back to the login page.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Windows.Input;

    public class SignOKViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        public SignOKViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        public string Name
        {
            get { return "SignOKViewModel"; }
        }

        private ICommand _LoginCommand;
        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                    _LoginCommand = new RelayCommand(param => MainWindowModel.VisibleIDX = 0);
                return _LoginCommand;
            }
        }
    }
}
