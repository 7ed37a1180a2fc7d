/*
 * Tests the page's playlist behaviour through the stub controls. Each test builds a fresh App,
 * runs it so the page loads, and looks up the two named controls. Work queued during load, such as
 * selecting the first cover, runs only when a test drains the dispatcher, so most tests call Run
 * first. MediaItems gives the expected image and video addresses.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SilverlightApplication1;
using Telerik.Windows.Controls;
using Xunit;

public class PageTests
{
    private readonly MediaItems playlist = new();
    private readonly RadCoverFlow coverFlow;
    private readonly RadMediaPlayer player;

    public PageTests()
    {
        var app = new App();
        app.Run();
        this.coverFlow = (RadCoverFlow)app.RootVisual.FindName("coverFlow1");
        this.player = (RadMediaPlayer)app.RootVisual.FindName("mediaPlayer1");
    }

    [Fact]
    public void CoversShowThePlaylistImagesInOrder()
    {
        Deployment.Current.Dispatcher.Run();
        var covers = this.coverFlow.Items.Select(item => ((BitmapImage)((Image)this.coverFlow.ItemTemplate.LoadContent(item)).Source).UriSource);
        Assert.Equal(this.playlist.Select(item => item.ImageUrl), covers);
    }

    [Fact]
    public void LoadPlaysTheSelectedItem()
    {
        Deployment.Current.Dispatcher.Run();
        var item = Assert.Single(this.player.Items);
        Assert.Same(item, this.player.CurrentItem);
        Assert.Equal(this.playlist[0].VideoUrl, item.Source);
        Assert.Equal(this.playlist[0].ImageUrl, ((BitmapImage)item.ImageSource).UriSource);
    }

    [Fact]
    public void MediaEndedPlaysTheNextItemAndStopsAtTheLast()
    {
        Deployment.Current.Dispatcher.Run();
        for (var ended = 1; ended <= this.playlist.Count; ended++)
        {
            this.player.PlayToEnd();
            Deployment.Current.Dispatcher.Run();
            // With three items, ends 1, 2 and 3 expect indexes 1, 2 and 2, because the last item
            // stays selected.
            var index = Math.Min(ended, this.playlist.Count - 1);
            Assert.Equal(index, this.coverFlow.SelectedIndex);
            Assert.Equal(this.playlist[index].VideoUrl, Assert.Single(this.player.Items).Source);
        }
    }

    [Fact]
    public void EmptyListSelectsAndPlaysNothing()
    {
        // Replacing the source clears the items before the queued first selection runs, so with
        // nothing to select the index stays -1.
        this.coverFlow.ItemsSource = new MediaItem[0];
        Deployment.Current.Dispatcher.Run();
        this.player.PlayToEnd();
        Assert.Equal(-1, this.coverFlow.SelectedIndex);
        Assert.Empty(this.player.Items);
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePage()
    {
        var error = new StringWriter();
        Console.SetError(error);
        // The expected text shows the quote turned into an apostrophe, the backslash doubled, and
        // each of \r\n, \n and \r written as an escaped \n.
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new Exception("a\"b\\c\r\nd\ne\rf"));
        Deployment.Current.Dispatcher.Run();
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a'b\\\\c\\nd\\ne\\nf", error.ToString());
    }
}
