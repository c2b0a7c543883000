namespace Logging
{
	/// <summary>
	/// Provides an interface for backend logging support
	/// like printing to a file, or writing to a TCP networking device.
	/// </summary>
	public interface ILogWriter
	{
		/// <summary>
		/// Writes a log message to whatever output layer this class implements.
		/// </summary>
		/// <param name="item">LogItem to write. </param>
		void WriteItem(LogItem item);
	}
}
