/*
 * Shows the user's licence period on my page: start and end dates, plus Value, the share of the
 * period already used as a percentage string. MainWindowModel calls Intialize each time VisibleIDX
 * switches to page 1. Intialize reads Module_Main.IsFirst, StartDateTime and EndDateTime.
 * PayCommand sends the owning MainWindowModel to the payment page by setting its VisibleIDX to 7.
 */
namespace 이미지무한생성기.ViewModels
{ 
    using System;
    using System.Windows.Input;

    public class MyPageViewModel : ObservableObject , IPageViewModel
    {
        private MainWindowModel MainWindowModel;
        public bool IsInitialize { get; set; } = false;
        #region Binding Property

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
         
        private string _SDate= "";
        public string SDate
        {
            get { return _SDate; }
            set
            {
                _SDate = value;
                RaisePropertyChanged("SDate");
            }
        }

        private string _EDate= "";
        public string EDate
        {
            get { return _EDate; }
            set
            {
                _EDate = value;
                RaisePropertyChanged("EDate");
            }
        }

        private string _Value = "" ;
        public string Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                RaisePropertyChanged("Value");
            }
        }


        private string _UserName = "";
        public string UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
                RaisePropertyChanged("UserName");
            }
        }

        ///<summary>남은 기간 표시 OR 충전
        ///</summary>
        private string _IsVisible1 = "Visible";
        public string IsVisible1
        {
            get { return _IsVisible1; }
            set
            {
                _IsVisible1 = value;
                RaisePropertyChanged(nameof(IsVisible1));
            }
        }

        ///<summary>남은 기간 표시 OR 충전
        ///</summary>
        private string _IsVisible2 = "Hidden";
        public string IsVisible2
        {
            get { return _IsVisible2; }
            set
            {
                _IsVisible2 = value;
                RaisePropertyChanged(nameof(IsVisible2));
            }
        }

        /// <summary>배경색
        /// </summary>
        private string _BgColor = "#2F313F";
        public string BgColor
        {
            get { return _BgColor; }
            set
            {
                _BgColor = value;
                RaisePropertyChanged("BgColor");
            }
        }
         
        #endregion

        #region Command

        private ICommand _PayCommand;

        /// <summary>충전
        /// </summary>
        public ICommand PayCommand
        {
            get
            {
                if (_PayCommand == null)
                {
                    _PayCommand = new RelayCommand(
                        param => this.MainWindowModel.VisibleIDX=7 );
                }

                return _PayCommand;
            }
        }

        #endregion
 
        public MyPageViewModel(MainWindowModel mainWindowModel)
        {
            this.MainWindowModel = mainWindowModel;
        }

        /// <summary>
        /// When Module_Main.IsFirst is true, both dates are today and Value is "0". Otherwise the
        /// stored start and end strings are parsed and shown as yyyy-MM-dd.
        /// </summary>
        public void  Intialize()
        { 
          if (Module_Main.IsFirst)
          {
              SDate = DateTime.Now.ToString("yyyy-MM-dd");
              EDate = DateTime.Now.ToString("yyyy-MM-dd");
              Value = "0";
          }
            else
            {
                SDate = System.DateTime.Parse(Module_Main.StartDateTime).ToString("yyyy-MM-dd");
                EDate = System.DateTime.Parse(Module_Main.EndDateTime).ToString("yyyy-MM-dd");
                // Value is days elapsed from the start date to today, divided by the period length
                // in days, times 100. SDate, EDate and today are reduced to dates only, so the
                // time of day is ignored. Example: a 30-day period that started 6 days ago gives 6
                // / 30 * 100 = "20". The result is a double as text, so it can carry decimals.
                // Once the current time reaches the end time, Value is "100".
                if(System.DateTime.Compare(DateTime.Now , System.DateTime.Parse(Module_Main.EndDateTime))<0)
                {
                    Value = (((System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd")) - System.DateTime.Parse(SDate)).TotalDays) / (System.DateTime.Parse(EDate) - System.DateTime.Parse(SDate)).TotalDays * 100).ToString();
                }
                else
                    Value = "100";
            } 
        }

        #region Public Method

        /// <summary>
        /// Fixed identifier of this page view model.
        /// </summary>
        public string Name
        {
            get
            {
                return "MyPageViewModel"; // 출력할 이름 
            }
        }

        #endregion
         
       
    }
}
