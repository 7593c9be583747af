// Stand-in for Octane.Xamarin.Forms.VideoPlayer: the phone's video renderer is not here, so no
// video is decoded. A player with AutoPlay plays a zero-length video once it is on a page: it
// raises Completed on the main thread, after the page that holds it has been built.
using System;
using Octane.Xamarin.Forms.VideoPlayer.Events;
using Xamarin.Forms;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    public class VideoPlayer : View
    {
        bool played;

        public string Source { get; set; }
        public bool AutoPlay { get; set; }
        public bool DisplayControls { get; set; }

        public event EventHandler<VideoPlayerEventArgs> Completed;

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null || !AutoPlay || played)
                return;
            played = true;
            Device.BeginInvokeOnMainThread(() => Completed?.Invoke(this, new VideoPlayerEventArgs()));
        }
    }
}

namespace Octane.Xamarin.Forms.VideoPlayer.Events
{
    public class VideoPlayerEventArgs : EventArgs
    {
    }
}
