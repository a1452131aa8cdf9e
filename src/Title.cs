/*
 * Plain data record for one caption: its id, its text, and the times at which it appears and
 * disappears.
 */
namespace SilverlightApplication1
{
    public class Title
    {
        private string _id;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Seconds from the start of the media; AddMarker turns these into marker times.
        /// </summary>
        private double _inTime;
        public double InTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }

        private double _outTime;
        public double OutTime
        {
            get { return _outTime; }
            set { _outTime = value; }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
