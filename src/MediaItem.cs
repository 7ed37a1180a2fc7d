/*
 * Pairs a video address with the thumbnail image shown for it.
 */
using System;

namespace SilverlightApplication1
{
    public class MediaItem
    {
        public Uri VideoUrl { get; set; }
        public Uri ImageUrl { get; set; }
    }
}
