/*
 * A serializable ApplicationException that carries only a message string.
 */
using System;
using Logging;

namespace BridaLio.Utils.Threading;

[Serializable]
public class TimedLockException : ApplicationException
{
	public TimedLockException(string message) : base(message) { }
}
