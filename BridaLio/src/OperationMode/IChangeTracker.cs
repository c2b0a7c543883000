/*
 * A single-flag contract that lets callers ask whether an object has changed.
 */
namespace BridaLio.OperationMode;

public interface IChangeTracker
{
    bool Changed { get; }
}
