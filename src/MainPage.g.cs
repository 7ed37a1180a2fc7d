namespace SilverlightApplication1
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal Telerik.Windows.Controls.RadCoverFlow coverFlow1;
        internal Telerik.Windows.Controls.RadMediaPlayer mediaPlayer1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication1;component/MainPage.xaml", System.UriKind.Relative));
            this.coverFlow1 = (Telerik.Windows.Controls.RadCoverFlow)this.FindName("coverFlow1");
            this.mediaPlayer1 = (Telerik.Windows.Controls.RadMediaPlayer)this.FindName("mediaPlayer1");
        }
    }
}
