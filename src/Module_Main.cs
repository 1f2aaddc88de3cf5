using System;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows;
using 이미지무한생성기.Model;
using 이미지무한생성기.Properties;

namespace 이미지무한생성기
{
    /// <summary>
    /// State shared by the whole program: the windows, the member's login and licence, the
    /// payment values, the last Yes/No answer and the worker threads, with the helpers that the
    /// view models and ApiHelper call.
    /// </summary>
    public static class Module_Main
    {
        public static MainWindow _MainWindow;
        public static Window _SubWindow = null;
        public static Window _ExtendWindow = null;

        public static bool IsLogin = false;
        public static bool IsFirst = false;
        public static bool IsPay = false;
        public static string StartDateTime = string.Empty;
        public static string EndDateTime = string.Empty;
        public static MyInfo MyInfo = new MyInfo();
        public static string Pay_key = string.Empty;
        public static string Product_Price = string.Empty;
        public static BankInformation bankInformation = new BankInformation();
        public static Settings EnvironmentInfo;

        /// <summary>The answer of the last ShowMessageBoxYesNo: true for yes.</summary>
        public static bool MessageBox = false;

        public static Thread Main_thr = null;
        public static Thread Thr_Worker = null;

        /// <summary>Loads the saved login.</summary>
        public static void ReadEnvironmentInfo()
        {
            EnvironmentInfo = Settings.Default;
        }

        public static void ShowMessageBox(string title, string text, Window owner = null)
        {
            _MainWindow.Dispatcher.Invoke(() =>
                System.Windows.MessageBox.Show(owner ?? _MainWindow, text, title ?? string.Empty));
        }

        public static void ShowMessageBoxYesNo(string title, string text)
        {
            _MainWindow.Dispatcher.Invoke(() =>
                MessageBox = System.Windows.MessageBox.Show(_MainWindow, text, title ?? string.Empty, MessageBoxButton.YesNo) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// True, after telling the user why, when the page asked for may not open: type 0 (sign-up)
        /// while a member is logged in, types 1 (data, payment) and 2 (my page) while none is.
        /// </summary>
        public static bool IsWorking(int type)
        {
            if (type == 0 && IsLogin)
            {
                ShowMessageBox(null, "로그아웃 후 이용해주세요.");
                return true;
            }
            if (type != 0 && !IsLogin)
            {
                ShowMessageBox(null, "로그인 후 이용해주세요.");
                return true;
            }
            return false;
        }

        public static void WindowClose(Window window)
        {
            Application.Current.Shutdown();
        }

        public static void WindowMiniMize(Window window)
        {
            window.WindowState = WindowState.Minimized;
        }

        /// <summary>This PC's hardware number: the serial number of its first disk.</summary>
        public static string hdd()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                {
                    foreach (ManagementObject disk in searcher.Get())
                    {
                        string serial = disk["SerialNumber"]?.ToString().Trim();
                        if (!string.IsNullOrEmpty(serial))
                            return serial;
                    }
                }
            }
            catch (Exception) { }
            return string.Empty;
        }

        /// <summary>Appends the text, with the time, to Exception.log beside the program.</summary>
        public static void SaveExceptionMessage(string text)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exception.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }
    }
}
