using System.Windows;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기
{
    /// <summary>
    /// The one window. It is registered in Module_Main before its model is made, because the
    /// model's constructor already uses the window's dispatcher.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Module_Main._MainWindow = this;
            MainWindowModel model = new MainWindowModel();
            DataContext = model;
            SizeChanged += (sender, e) => model.ChangeSizeCommand.Execute(null);
            StateChanged += (sender, e) => model.NoticeViewModel.WindowMaximMize(this);
        }
    }
}
