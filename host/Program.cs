// The start: does the Silverlight plug-in's part for the page and prints what the page holds.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SilverlightApplication1;
using Telerik.Windows.Controls;

// Starts the app, drains the dispatcher so work queued while the page loads runs, then lists each
// cover's image address and reports the selection and player after each simulated video end.
var app = new App();
app.Run();
Deployment.Current.Dispatcher.Run();
var coverFlow = (RadCoverFlow)app.RootVisual.FindName("coverFlow1");
var player = (RadMediaPlayer)app.RootVisual.FindName("mediaPlayer1");
foreach (var item in coverFlow.Items)
{
    Console.WriteLine("cover " + ((BitmapImage)((Image)coverFlow.ItemTemplate.LoadContent(item)).Source).UriSource);
}

void Print() => Console.WriteLine($"selected {coverFlow.SelectedIndex}, items {player.Items.Count}, video {player.CurrentItem?.Source}, image {(player.CurrentItem?.ImageSource as BitmapImage)?.UriSource}");

Print();
// One simulated end per item, so the last prints show where selection and playback settle after
// the final item ends.
for (var i = 0; i < coverFlow.Items.Count; i++)
{
    player.PlayToEnd();
    Deployment.Current.Dispatcher.Run();
    Print();
}
