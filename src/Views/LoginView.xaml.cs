using System.Windows;
using System.Windows.Controls;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기.Views
{
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }

        /// <summary>A password box cannot be bound, so it hands its text to the model.</summary>
        private void Password_Changed(object sender, RoutedEventArgs e)
        {
            ((LoginViewModel)DataContext).UserPW = ((PasswordBox)sender).Password;
        }
    }
}
