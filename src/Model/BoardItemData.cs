namespace 이미지무한생성기.Model
{
    /// <summary>
    /// One notice. Select is true while its contents are shown.
    /// </summary>
    public class BoardItemData : ObservableObject
    {
        public string b_idx { get; set; }
        public string b_title { get; set; }
        public string b_contents { get; set; }
        public string b_regdate { get; set; }
        public string b_hits { get; set; }

        private bool _Select = false;
        public bool Select
        {
            get { return _Select; }
            set
            {
                _Select = value;
                OnPropertyChanged("Select");
            }
        }
    }
}
