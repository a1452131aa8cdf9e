// What the Silverlight build writes from Page.xaml's x:Class and x:Name.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace SilverlightApplication1
{
    public partial class Page
    {
        internal MediaElement MediaEl;
        internal Canvas CommentCanvas;
        internal Rectangle CommentBackground;
        internal TextBlock CommentText;

        private void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/Page.xaml", UriKind.Relative));
            this.MediaEl = (MediaElement)this.FindName("MediaEl");
            this.CommentCanvas = (Canvas)this.FindName("CommentCanvas");
            this.CommentBackground = (Rectangle)this.FindName("CommentBackground");
            this.CommentText = (TextBlock)this.FindName("CommentText");
        }
    }
}
