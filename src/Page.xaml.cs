/*
 * Overlays timed captions on a media element through timeline markers. Each button click stops
 * playback, replaces the markers with a start and end pair per caption, and plays again. The
 * marker handler reads the caption id and phase back from the marker's Type to show or hide the
 * overlay. MarkerReached is hooked only after the media element has loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverlightApplication1
{
    public partial class Page : UserControl
    {
        public List<Title> list;

        public Page()
        {
            list = new List<Title>();
            list.Add(new Title() { Id = Guid.NewGuid().ToString(), Message = "Comment1", InTime = 2, OutTime = 5 });
            list.Add(new Title() { Id = Guid.NewGuid().ToString(), Message = "Comment2", InTime = 8, OutTime = 11 });
            list.Add(new Title() { Id = Guid.NewGuid().ToString(), Message = "Comment3", InTime = 15, OutTime = 20 });
            list.Add(new Title() { Id = Guid.NewGuid().ToString(), Message = "Comment4", InTime = 23, OutTime = 25 });
            

            InitializeComponent();

            this.MediaEl.Loaded += MediaEl_Loaded;
        }

        private void MediaEl_Loaded(object sender, RoutedEventArgs e)
        {
            MediaEl.MarkerReached += MediaEl_MarkerReached;
        }

        private void MediaEl_MarkerReached(object sender, TimelineMarkerRoutedEventArgs e)
        {
            // Type has the form "<id>:Start" or "<id>:End". A GUID string uses hyphens rather than
            // colons, so a marker made by AddMarker splits into exactly two parts.
            var array = e.Marker.Type.Split(':');
            if (array != null && array.Length == 2)
            {

                if (array[1] == "Start")
                {
                    var info = list.SingleOrDefault(x => x.Id == array[0]);

                    if (info != null)
                    {
                        this.CommentCanvas.Visibility = System.Windows.Visibility.Visible;
                        this.CommentText.Text = info.Message + " TimeSpan:" + MediaEl.Position.ToString();
                    }

                }
                else if (array[1] == "End")
                {
                    // End markers are not matched to an id, so any end marker hides whatever
                    // caption is showing.
                    this.CommentCanvas.Visibility = System.Windows.Visibility.Collapsed;
                    this.CommentText.Text = string.Empty;
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.MediaEl.Stop();
            // Clearing first keeps repeated clicks from stacking duplicate markers.
            this.MediaEl.Markers.Clear();
            AddMarker();
            this.MediaEl.Play();
        }

        private void AddMarker()
        {
            foreach (var item in this.list)
            {
                // For Comment1 this adds markers at 2 s and 5 s.
                this.MediaEl.Markers.Add(new TimelineMarker() { Time = TimeSpan.FromSeconds(item.InTime), Type = item.Id + ":Start", Text = "Test" });
                this.MediaEl.Markers.Add(new TimelineMarker() { Time = TimeSpan.FromSeconds(item.OutTime), Type = item.Id + ":End", Text = "Test" });
            }
            
        }

        
    }
}
