namespace WorkerThreadClass
{
    /// <summary>
    /// The worker object that stands beside each update thread; its callers call Kill as they end that thread.
    /// </summary>
    public class WorkerThread
    {
        public void Kill()
        {
        }
    }
}
