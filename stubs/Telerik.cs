// Stand-in for Telerik's RadCoverFlow and RadMediaPlayer: they keep their items, the selection
// and the current video; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls
{
    public class RadCoverFlow : FrameworkElement
    {
        public IEnumerable ItemsSource
        {
            set
            {
                this.Items.Clear();
                this.Items.AddRange(value.Cast<object>());
                // The first item is selected as queued work, when none is selected by then.
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (this.SelectedIndex < 0 && this.Items.Count > 0)
                    {
                        this.SelectedIndex = 0;
                    }
                });
            }
        }

        public List<object> Items { get; } = new();

        public DataTemplate ItemTemplate { get; set; }

        public int SelectedIndex { get; set; } = -1;

        public object SelectedItem => this.SelectedIndex < 0 ? null : this.Items[this.SelectedIndex];
    }

    public class RadMediaPlayer : FrameworkElement
    {
        public List<RadMediaItem> Items { get; } = new();

        public RadMediaItem CurrentItem { get; set; }

        public event EventHandler<RadRoutedEventArgs> MediaEnded;

        // The player's own part: the current video has played to its end.
        public void PlayToEnd() => this.MediaEnded?.Invoke(this, new RadRoutedEventArgs());
    }

    public class RadMediaItem
    {
        public ImageSource ImageSource { get; set; }

        public Uri Source { get; set; }
    }
}
