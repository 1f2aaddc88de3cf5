namespace 이미지무한생성기.Model
{
    /// <summary>
    /// One entry of a combobox.
    /// </summary>
    public class Comboboxinfo
    {
        public string item { get; set; }
    }
}
