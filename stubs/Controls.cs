// Stand-in for the Silverlight runtime's controls, media and browser types. It decodes and draws
// nothing; HtmlPage's script goes to standard error, as to a browser's script console.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
    }

    public class Grid : FrameworkElement
    {
    }

    public class Canvas : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null in this stub, unlike Silverlight's TextBlock, whose text defaults to
        /// an empty string.
        /// </summary>
        public string Text { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class MediaElement : FrameworkElement
    {
        private bool playing;

        /// <summary>
        /// AutoPlay is stored but never read here, so media plays only after Play is called, unlike
        /// Silverlight, where a true AutoPlay, its default, starts playback once the source opens.
        /// </summary>
        public bool AutoPlay { get; set; }
        public Uri Source { get; set; }
        public TimeSpan Position { get; set; }
        public List<TimelineMarker> Markers { get; } = new List<TimelineMarker>();
        public event EventHandler<TimelineMarkerRoutedEventArgs> MarkerReached;

        public void Play()
        {
            this.playing = this.Source != null && File.Exists(Path.Combine(AppContext.BaseDirectory, this.Source.OriginalString));
        }

        public void Stop()
        {
            this.playing = false;
            this.Position = TimeSpan.Zero;
        }

        internal void Advance(TimeSpan time)
        {
            if (this.playing)
            {
                var from = this.Position;
                this.Position += time;
                foreach (var marker in this.Markers.Where(marker => marker.Time > from && marker.Time <= this.Position).OrderBy(marker => marker.Time))
                {
                    Host.Call(() => this.MarkerReached?.Invoke(this, new TimelineMarkerRoutedEventArgs { Marker = marker }));
                }
            }
        }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Media
{
    public class TimelineMarker
    {
        public TimeSpan Time { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
    }

    public class TimelineMarkerRoutedEventArgs : RoutedEventArgs
    {
        public TimelineMarker Marker { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

namespace System.Windows.Ink
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Documents
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Placeholder
    {
    }
}
