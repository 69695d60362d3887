// Stand-in for MaterialDesignThemes.Wpf's SnackbarMessage.ActionContent: the content of the message's action button.
namespace MaterialDesignThemes.Wpf
{
    public partial class SnackbarMessage
    {
        public object ActionContent { get; set; }
    }
}
