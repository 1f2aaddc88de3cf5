using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace 이미지무한생성기.Views
{
    public partial class DataView : UserControl
    {
        public DataView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A combobox has no command: when the user closes its list, the command in its Tag runs.
        /// </summary>
        private void Run_Tag(object sender, EventArgs e)
        {
            (((FrameworkElement)sender).Tag as ICommand)?.Execute(null);
        }
    }
}
