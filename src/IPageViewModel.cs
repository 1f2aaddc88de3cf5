namespace 이미지무한생성기
{
    /// <summary>
    /// A page that MainWindowModel can show in its content area.
    /// </summary>
    public interface IPageViewModel
    {
        string Name { get; }
    }
}
