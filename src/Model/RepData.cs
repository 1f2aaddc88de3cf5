namespace 이미지무한생성기.Model
{
    /// <summary>
    /// Outcome of a server call: its data, and whether it failed, was aborted, or left a message.
    /// </summary>
    public class RepData
    {
        public object resultData { get; set; }
        public bool IsExcept { get; set; }
        public bool Abort { get; set; }
        public string Msg { get; set; }
    }
}
