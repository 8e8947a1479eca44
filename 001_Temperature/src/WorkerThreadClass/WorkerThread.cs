namespace WorkerThreadClass
{
    /// <summary>
    /// The worker object that stands beside each update thread; Kill asks the work to stop.
    /// </summary>
    public class WorkerThread
    {
        private volatile bool killed;

        public void Kill()
        {
            killed = true;
        }
    }
}
