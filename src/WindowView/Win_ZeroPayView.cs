/*
 * Stand-in for the payment gateway's window (billing is not rebuilt here). It only shows what
 * would be paid: the amount and, for a bank transfer, the months, the bank account in
 * Module_Main.bankInformation and the payment key Module_Main.Pay_key. Closing it pays nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace 이미지무한생성기.WindowView
{
    public class Win_ZeroPayView : Window
    {
        /// <summary>Card payment of Price won.</summary>
        public Win_ZeroPayView(int Price) : this(Price, false, 0)
        {
        }

        /// <summary>Payment of Price won; with IsBank, a bank transfer for Month months.</summary>
        public Win_ZeroPayView(int Price, bool IsBank, int Month)
        {
            Title = "결제";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            string text = "결제금액: " + Price.ToString("#,0") + "원";
            if (IsBank)
                text += "\n기간: " + Month + "개월"
                    + "\n" + Module_Main.bankInformation.bank_name + " " + Module_Main.bankInformation.account_number
                    + "\n예금주: " + Module_Main.bankInformation.account_holder
                    + "\n결제키: " + Module_Main.Pay_key;
            Content = new TextBlock { Text = text + "\n\n결제 서비스에 연결되지 않았습니다.", Margin = new Thickness(20) };
        }
    }
}
