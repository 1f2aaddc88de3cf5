/*
 * Notice board page. Init shows a loading indicator, fetches the board list on a background
 * thread, replaces NoticeList with the notices matching searchNoticeText and hides the indicator
 * again. Click flips an item's Select flag so its card in the grid expands or collapses. The
 * column width strings NameW, HitsW, RegW and GoW are rescaled by WindowMaximMize from the window
 * width through CalcWidth.
 * MainWindowModel calls Init each time the notice page is selected.
 */
namespace 이미지무한생성기.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using 이미지무한생성기.Helper;
    using 이미지무한생성기.Model;

    public class NoticeViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel MainWindowModel;

        #region Command

        private ICommand _SearchNoticeCommand;

        /// <summary>공지사항 검색 
        /// </summary>
        public ICommand SearchNoticeCommand
        {
            get
            {
                if (_SearchNoticeCommand == null)
                {
                    _SearchNoticeCommand = new RelayCommand(
                        param => SearchNotice());
                }

                return _SearchNoticeCommand;
            }
        }

        private ICommand _ClickCommand;

        /// <summary>공지사항 선택시 Card 확장
        /// </summary>
        public ICommand ClickCommand
        {
            get
            {
                if (_ClickCommand == null)
                {
                    _ClickCommand = new RelayCommand(
                        param => Click(param));
                }

                return _ClickCommand;
            }
        }

        #endregion
        public string Name
        {
            get
            {
                return "NoticeViewModel"; // 출력할 이름 
            }
        }

        /// <summary>
        /// A new thread is stored here on every Init call; a thread started by an earlier call is
        /// not stopped.
        /// </summary>
        Thread LoadWorker = null; 

        #region Binding Property
         
        public NoticeViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
           
        }

        private string _searchNoticeText = "";
        public string searchNoticeText
        {
            get
            {
                return _searchNoticeText;
            }
            set
            {
                _searchNoticeText = value;
                OnPropertyChanged("searchNoticeText");
            }
        }

        private string _IsLoadVisible = "Hidden";
        public string IsLoadVisible
        {
            get
            {
                return _IsLoadVisible;
            }
            set
            {
                _IsLoadVisible = value;
                OnPropertyChanged("IsLoadVisible");
            }
        }

        private string _NameW = "400";
        public string NameW
        {
            get
            {
                return _NameW;
            }
            set
            {
                _NameW = value;
                OnPropertyChanged("NameW");
            }
        }

        private string _HitsW = "150";
        public string HitsW
        {
            get
            {
                return _HitsW;
            }
            set
            {
                _HitsW = value;
                OnPropertyChanged("HitsW");
            }
        }

        private string _RegW = "150";
        public string RegW
        {
            get
            {
                return _RegW;
            }
            set
            {
                _RegW = value;
                OnPropertyChanged("RegW");
            }
        }

        private string _GoW = "150";
        public string GoW
        {
            get
            {
                return _GoW;
            }
            set
            {
                _GoW = value;
                OnPropertyChanged("GoW");
            }
        }


        #endregion
        #region Material Design Datagrid Card 
        /// <summary>
        /// A null parameter is ignored; otherwise the item's Select flag is flipped on each click.
        /// </summary>
        private void Click(object param)
        {
            if (param == null)
                return;
            var item = param as BoardItemData;

            item.Select = !item.Select;
        }

        #endregion Datagrid


        #region Public Method

        /// <summary>Datagrid에 나타나는 list
        /// </summary>
        private ObservableCollection<BoardItemData> _NoticeList = new ObservableCollection<BoardItemData>();
        public ObservableCollection<BoardItemData> NoticeList
        {
            get
            {
                return _NoticeList;
            }
            set
            {
                _NoticeList = value;
                OnPropertyChanged("NoticeList");
            }
        }
    
        /// <summary>
        /// Loads the notices again like Init; Init keeps those whose title or contents hold
        /// searchNoticeText, so an empty search shows them all.
        /// </summary>
        public void SearchNotice()
        {
            Init();
        }

        public void Init()
        {
            IsLoadVisible = "Visible"; 
            // The fetch runs off the UI thread, so both NoticeList and IsLoadVisible are set and
            // notified from the worker thread. A null result keeps the old list, but the indicator
            // is still hidden. The thread is a background thread, so it does not keep the process
            // alive at exit.
            LoadWorker = new Thread(
         () =>
         { 
             RepData re = ApiHelper.GetBoardItemDataList();
             if (re != null)
                 NoticeList = new ObservableCollection<BoardItemData>((re.resultData as ObservableCollection<BoardItemData>).Where(n => n.b_title.Contains(searchNoticeText) || n.b_contents.Contains(searchNoticeText)));
             IsLoadVisible = "Hidden"; 
         })

            { IsBackground = true };
            LoadWorker.ApartmentState = ApartmentState.STA;
            LoadWorker.Start ( );
        }
        /// <summary>
        /// Scales W2 by W1 / 900, with both strings parsed as doubles. Example: W1 "150" and W2
        /// "1752" give 150 / 900 * 1752 = "292".
        /// </summary>
        public string CalcWidth(string W1 , string W2)
        {
            double ratio = double.Parse(W1) / 900;
            return (double.Parse(W2) * ratio).ToString(); 
        }

        /// <summary>
        /// Maximised: the usable width is ActualWidth minus 168, and each column is scaled from its
        /// current width. With a 1920-wide window, 150 becomes 292 for RegW, HitsW and GoW, and
        /// NameW 400 becomes about 778.67. Otherwise the defaults return: three columns of 150 and
        /// NameW 400, 850 in total.
        /// </summary>
        public void WindowMaximMize(Window mainWindow)
        {
            if (mainWindow.WindowState == WindowState.Maximized)
            {
                var usableWidth = (mainWindow.ActualWidth - 168).ToString();
                RegW = HitsW = GoW = CalcWidth(RegW , usableWidth);
                NameW = CalcWidth(NameW, usableWidth);
            }
            else
            {
                RegW = HitsW = GoW = "150";
                NameW = "400"; 
            }
            
        }
        #endregion
    }
}
