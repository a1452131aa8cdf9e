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
        internal Rectangle path;
        internal TextBlock CommentText;

        private void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/Page.xaml", UriKind.Relative));
            this.MediaEl = (MediaElement)this.FindName("MediaEl");
            this.CommentCanvas = (Canvas)this.FindName("CommentCanvas");
            this.path = (Rectangle)this.FindName("path");
            this.CommentText = (TextBlock)this.FindName("CommentText");
        }
    }
}
