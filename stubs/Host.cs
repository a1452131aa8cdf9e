// Stand-in for the browser plug-in that hosts a Silverlight app: start, clicks, clock, errors.
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace System.Windows
{
    public static class Host
    {
        public static void Start(Application app)
        {
            Call(app.OnStartup);
        }

        public static void Click(string content)
        {
            var button = Application.Current.RootVisual.Tree(true).OfType<Button>().FirstOrDefault(element => Equals(element.Content, content));
            if (button != null)
            {
                Call(button.OnClick);
            }
        }

        public static void Advance(TimeSpan time)
        {
            foreach (var media in Application.Current.RootVisual.Tree(false).OfType<MediaElement>())
            {
                media.Advance(time);
            }
        }

        public static void Run(Application app)
        {
            Start(app);
            var clock = Stopwatch.StartNew();
            var line = Task.Run(Console.ReadLine);
            string shown = null;
            while (true)
            {
                var text = string.Join(" | ", Application.Current.RootVisual.Tree(true).Select(element => element is TextBlock block ? block.Text : (element as Button)?.Content).Where(part => part != null));
                if (text != shown)
                {
                    Console.WriteLine(shown = text);
                }
                if (line.Wait(50))
                {
                    if (line.Result == null)
                    {
                        break;
                    }
                    Click(line.Result);
                    line = Task.Run(Console.ReadLine);
                }
                var passed = clock.Elapsed;
                clock.Restart();
                Advance(passed);
            }
            Call(app.OnExit);
        }

        // A handler's exception goes to UnhandledException, on if unhandled; then the dispatcher runs.
        internal static void Call(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                Application.Current.OnUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            // Queued dispatcher actions run synchronously at the end of each Call, in queue order,
            // before control returns; in Silverlight, BeginInvoke only posts the action to the UI
            // thread, which runs it later.
            var actions = Deployment.Current.Dispatcher.Actions;
            while (actions.Count > 0)
            {
                Call(actions.Dequeue());
            }
        }
    }
}
