using TeldaLix.Modular.Broadcast.Entity;

namespace TeldaLix.Modular.Broadcast.Interface
{
    public interface IReceiver
    {
        /// <summary>
        /// Called on a thread-pool thread, never on the sender's thread.
        /// </summary>
        void onReceive(string action, BroadcastParameter broadcastParameter);
    }
}
