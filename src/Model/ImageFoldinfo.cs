namespace 이미지무한생성기.Model
{
    /// <summary>
    /// A row of the source or the saved image list: its number, name, path and check mark.
    /// </summary>
    public class ImageFoldinfo : ObservableObject
    {
        public string Num { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }

        private bool _ImageFoldCheck = false;
        public bool ImageFoldCheck
        {
            get { return _ImageFoldCheck; }
            set
            {
                _ImageFoldCheck = value;
                OnPropertyChanged("ImageFoldCheck");
            }
        }
    }
}
