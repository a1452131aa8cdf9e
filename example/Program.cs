using System.Windows;

// The browser plug-in's part: start the app, click on each line of input, run the clock.
Host.Run(new SilverlightApplication1.App());
