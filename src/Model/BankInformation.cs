namespace 이미지무한생성기.Model
{
    /// <summary>
    /// The account a bank transfer goes to, and the counselling chat link (qr).
    /// </summary>
    public class BankInformation
    {
        public string account_holder { get; set; }
        public string account_number { get; set; }
        public string bank_name { get; set; }
        public string qr { get; set; }
    }
}
