/*
 * A fixed list of four media items, filled in the constructor and used as the cover flow's item
 * source. The order in which they are added is the order the cover flow shows and plays them.
 * Because the list is observable, adding or removing items later would notify bound controls.
 */
using System;
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    public class MediaItems : ObservableCollection<MediaItem>
    {
        public MediaItems()
        {
            // UriKind.RelativeOrAbsolute lets the relative video path here and the absolute
            // addresses in every other entry go through the same constructor.
            this.Add(new MediaItem { VideoUrl = new Uri("Bear.wmv", UriKind.RelativeOrAbsolute), ImageUrl = new Uri("http://fliiby.com/images/_thumbs/me_d1tymi2a1o1.jpg", UriKind.RelativeOrAbsolute) });
            this.Add(new MediaItem { VideoUrl = new Uri("http://ecn.channel9.msdn.com/o9/pdc09/wmvhigh/KYN01-PGM.wmv", UriKind.RelativeOrAbsolute), ImageUrl = new Uri("http://microsoftpdc.com/content/images/creative/PDC09Bling_BeforeAfter_136.jpg", UriKind.RelativeOrAbsolute) });
            this.Add(new MediaItem { VideoUrl = new Uri("http://ecn.channel9.msdn.com/o9/pdc09/wmvhigh/KEY02.wmv", UriKind.RelativeOrAbsolute), ImageUrl = new Uri("http://microsoftpdc.com/content/images/creative/PDC09Bling_General_ThreadsConnected_136.jpg", UriKind.RelativeOrAbsolute) });
            this.Add(new MediaItem { VideoUrl = new Uri("http://ecn.channel9.msdn.com/o9/pdc09/wmvhigh/CL19.wmv", UriKind.RelativeOrAbsolute), ImageUrl = new Uri("http://microsoftpdc.com/content/images/creative/PDC09Bling_General_WhatsNext_136.jpg", UriKind.RelativeOrAbsolute) });
        }
    }
}
