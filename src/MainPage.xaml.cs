/*
 * Shows a cover flow of media items next to a media player. The constructor binds the item list,
 * and once the page has loaded, the selected item's thumbnail and video become the player's only
 * item. When a video ends, the selection moves to the next item and the player reloads, stopping
 * after the last one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            coverFlow1.ItemsSource = new MediaItems();
            this.Loaded += this.MainPage_Loaded;
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on a later dispatcher pass, after the Loaded handler returns, instead of inside
            // it.
            this.Dispatcher.BeginInvoke(() => { this.ShowMediaPlayer(); });
        }

        private void ShowMediaPlayer()
        {
            var mediaItem = this.coverFlow1.SelectedItem as MediaItem;
            // With no selection, the player keeps whatever it already holds.
            if (mediaItem == null)
            {
                return;
            }

            // Clearing first leaves the player with exactly one item.
            this.mediaPlayer1.Items.Clear();
            RadMediaItem radMediaItem = new RadMediaItem {ImageSource = new System.Windows.Media.Imaging.BitmapImage(mediaItem.ImageUrl), Source=mediaItem.VideoUrl};
            this.mediaPlayer1.Items.Add(radMediaItem);
            this.mediaPlayer1.CurrentItem = radMediaItem;
        }

        private void mediaPlayer1_MediaEnded(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // With four items, index 3 is the last, so playback stops there; an index of -1 moves
            // on to 0.
            if (this.coverFlow1.SelectedIndex >= this.coverFlow1.Items.Count - 1)
            {
                return;
            }
            this.coverFlow1.SelectedIndex++;
            this.ShowMediaPlayer();
        }
    }
}
