/*
 * Declares a protocol contract: a closed flag and an event-handling hook.
 */
namespace BestHTTP
{
    public interface IProtocol
    {
        bool IsClosed { get; }

        void HandleEvents();
    }
}
