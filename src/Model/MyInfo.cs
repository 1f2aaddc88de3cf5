namespace 이미지무한생성기.Model
{
    /// <summary>
    /// The logged-in member as the server describes it.
    /// </summary>
    public class MyInfo
    {
        public string start_datetime { get; set; }
        public string expire_datetime { get; set; }
        public string MEMCODE { get; set; }
        public string UNIQCODE { get; set; }
        public string period { get; set; }
    }
}
