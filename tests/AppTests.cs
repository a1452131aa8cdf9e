using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SilverlightApplication1;
using Xunit;

public class AppTests
{
    private static Page Start()
    {
        var app = new App();
        Host.Start(app);
        return (Page)app.RootVisual;
    }

    private static void AssertOverlay(Page page, Visibility visibility, string text)
    {
        Assert.Equal(visibility, ((Canvas)page.FindName("CommentCanvas")).Visibility);
        Assert.Equal(text, ((TextBlock)page.FindName("CommentText")).Text);
    }

    [Fact]
    public void RunShowsThePageWithItsPlayButtonAndTheOverlayHidden()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Empty input makes the first ReadLine return null, so Run prints the visible text once
        // and exits.
        Console.SetIn(new StringReader(string.Empty));
        var app = new App();
        Host.Run(app);
        AssertOverlay((Page)app.RootVisual, Visibility.Collapsed, null);
        Assert.Equal("Play" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void PlayShowsEachCommentInItsRange()
    {
        var page = Start();
        Host.Click("Play");
        Host.Advance(TimeSpan.FromSeconds(3));
        AssertOverlay(page, Visibility.Visible, "Comment1 TimeSpan:00:00:03");
        Host.Advance(TimeSpan.FromSeconds(3));
        AssertOverlay(page, Visibility.Collapsed, string.Empty);
        Host.Advance(TimeSpan.FromSeconds(10));
        AssertOverlay(page, Visibility.Visible, "Comment3 TimeSpan:00:00:16");
    }

    [Fact]
    public void MarkersActOnlyInTheirOwnShape()
    {
        var page = Start();
        Host.Click("Play");
        var media = (MediaElement)page.FindName("MediaEl");
        foreach (var type in new[] { page.list[0].Id + ":Pause", "a:End:b", "unknown:Start" })
        {
            media.Markers.Add(new TimelineMarker { Time = TimeSpan.FromSeconds(2.5), Type = type });
        }
        // The time is split into 2 s and 1 s steps. The text keeps 00:00:02, the position when it
        // was set, so none of the three 2.5 s markers fired in the second step changed it.
        Host.Advance(TimeSpan.FromSeconds(2));
        Host.Advance(TimeSpan.FromSeconds(1));
        AssertOverlay(page, Visibility.Visible, "Comment1 TimeSpan:00:00:02");
        media.Markers.Add(new TimelineMarker { Time = TimeSpan.FromSeconds(3.5), Type = "unknown:End" });
        Host.Advance(TimeSpan.FromSeconds(1));
        AssertOverlay(page, Visibility.Collapsed, string.Empty);
    }

    [Fact]
    public void AnUnhandledErrorIsReportedToThePageAndTheAppGoesOn()
    {
        var error = new StringWriter();
        Console.SetError(error);
        var page = Start();
        page.list.Add(new Title { Id = page.list[0].Id, Message = "Twin", InTime = 30, OutTime = 31 });
        Host.Click("Play");
        Host.Advance(TimeSpan.FromSeconds(3));
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application Sequence contains more than one matching element", error.ToString());
        // This step must not throw, since Host.Call rethrows only when UnhandledException leaves
        // the error unhandled.
        Host.Advance(TimeSpan.FromSeconds(3));
    }
}
