/*
 * Page view model that only supplies its fixed page name.
 */
namespace 이미지무한생성기.ViewModels
{
    public class LoadingViewModel : ObservableObject, IPageViewModel
    {
        public string Name
        {
            get { return "LoadingViewModel"; }
        }
    }
}
