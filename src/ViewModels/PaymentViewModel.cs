/*
 * Licence payment (page 7). Init asks the server for the price of a first or a monthly licence;
 * the page shows it with the bank account. Card payment opens the payment window, bank transfer
 * asks the server for a transfer of one month.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Windows.Input;
    using 이미지무한생성기.Helper;
    using 이미지무한생성기.Model;
    using 이미지무한생성기.WindowView;

    public class PaymentViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        public PaymentViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        public string Name
        {
            get { return "PaymentViewModel"; }
        }

        /// <summary>
        /// Price in whole won, parsed from the shown price; both payment commands read it when they
        /// run.
        /// </summary>
        private int Price = 0;

        private string _ProductPrice = string.Empty;
        public string ProductPrice
        {
            get { return _ProductPrice; }
            set { _ProductPrice = value; OnPropertyChanged("ProductPrice"); }
        }

        private BankInformation _Bank = null;
        public BankInformation Bank
        {
            get { return _Bank; }
            set { _Bank = value; OnPropertyChanged("Bank"); }
        }

        public void Init()
        {
            // The next lines read Module_Main.Product_Price and bankInformation after this call,
            // so Init has to run before the page shows a price; IsFirst chooses the First or the
            // Month price.
            ApiHelper.GetPayInfo(Module_Main.IsFirst ? "First" : "Month", MainWindowModel.LoginViewModel.UserID, MainWindowModel.LoginViewModel.UserPW);
            ProductPrice = Module_Main.Product_Price;
            // Thousands separators are dropped before parsing, e.g. "33,000" becomes 33000; a null
            // or non-numeric price makes TryParse set Price to 0.
            int.TryParse(ProductPrice?.Replace(",", string.Empty), out Price);
            Bank = Module_Main.bankInformation;
        }

        private ICommand _CardPayCommand;
        public ICommand CardPayCommand
        {
            get
            {
                if (_CardPayCommand == null)
                {
                    // The lambda reads Price each time it runs, so the window gets the amount from
                    // the latest Init; ShowDialog blocks until the window closes.
                    _CardPayCommand = new RelayCommand(param =>
                        new Win_ZeroPayView(Price) { Owner = Module_Main._MainWindow }.ShowDialog());
                }
                return _CardPayCommand;
            }
        }

        private ICommand _BankPayCommand;
        public ICommand BankPayCommand
        {
            get
            {
                if (_BankPayCommand == null)
                    _BankPayCommand = new RelayCommand(param => ApiHelper.BankPay(1, Price));
                return _BankPayCommand;
            }
        }
    }
}
