/*
 * Code-behind of the account search page, which only loads its markup.
 */
using System.Windows.Controls;

namespace 이미지무한생성기.Views
{
    public partial class PwdSearchView : UserControl
    {
        public PwdSearchView()
        {
            InitializeComponent();
        }
    }
}
