/*
 * Loads the sign-up form and copies each password box's text into RegisterViewModel, because a
 * password box cannot be bound.
 */
using System.Windows;
using System.Windows.Controls;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기.Views
{
    public partial class RegisterView : UserControl
    {
        public RegisterView()
        {
            InitializeComponent();
        }

        private void Password_Changed(object sender, RoutedEventArgs e)
        {
            ((RegisterViewModel)DataContext).UserPW = ((PasswordBox)sender).Password;
        }

        /// <summary>
        /// The confirmation box is copied separately, so both values reach ConfirmJoin.
        /// </summary>
        private void PasswordCheck_Changed(object sender, RoutedEventArgs e)
        {
            ((RegisterViewModel)DataContext).UserPWCheck = ((PasswordBox)sender).Password;
        }
    }
}
