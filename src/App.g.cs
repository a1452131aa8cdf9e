// What the Silverlight build writes from App.xaml's x:Class.
using System;
using System.Windows;

namespace SilverlightApplication1
{
    public partial class App
    {
        private void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/App.xaml", UriKind.Relative));
        }
    }
}
