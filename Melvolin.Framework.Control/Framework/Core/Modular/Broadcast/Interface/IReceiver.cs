/*
 * Callback contract. The manager calls onReceive on a thread-pool thread, once per registration.
 */
using Melvolin.Framework.Core.Modular.Broadcast.Entity;

namespace Melvolin.Framework.Core.Modular.Broadcast.Interface
{
    public interface IReceiver
    {
        void onReceive(string action, BroadcastParameter broadcastParameter);
    }
}
