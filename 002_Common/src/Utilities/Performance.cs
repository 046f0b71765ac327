using System.Diagnostics;

namespace Common.Utilities
{
    /// <summary>
    /// Measures an execution time in milliseconds.
    /// </summary>
    public class Performance
    {
        private readonly Stopwatch stopwatch = new Stopwatch();

        public void Restart() => stopwatch.Restart();

        public double Stop()
        {
            stopwatch.Stop();
            return stopwatch.Elapsed.TotalMilliseconds;
        }
    }
}
