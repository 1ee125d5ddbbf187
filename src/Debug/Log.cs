namespace FreeYouTubeDownloader.Debug
{
    /// <summary>
    /// Writes the program's diagnostic messages.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Writes the message to the trace listeners.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void Trace(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
