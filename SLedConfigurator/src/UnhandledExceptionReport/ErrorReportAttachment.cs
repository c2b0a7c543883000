namespace SLedConfigurator.UnhandledExceptionReport
{
    /// <summary>
    /// A text file attached to a <see cref="BugReport"/>, such as the recent log.
    /// </summary>
    public class ErrorReportAttachment
    {
        public string FileName { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// For the XML serializer.
        /// </summary>
        public ErrorReportAttachment()
        {
        }

        public ErrorReportAttachment(string fileName, string content)
        {
            this.FileName = fileName;
            this.Content = content;
        }
    }
}
