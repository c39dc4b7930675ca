/*
 * Maps each action name to the receivers registered for it and delivers broadcasts asynchronously.
 * Registering appends to the action's list, creating the list on first use. Unregistering strips
 * the receiver from every action's list. Sending copies the list and queues one thread-pool
 * callback per entry. All three methods lock RegisterLock around the map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Broadcast.Interface;

namespace Melvolin.Framework.Core.Modular.Broadcast.Context
{
    public class RegisterReceiver
    {
    }

    public class AppBroadcastManager
    {
        Dictionary<string, List<IReceiver>> ReceiverDict = new Dictionary<string, List<IReceiver>>();
        object RegisterLock = new object();
        object UnregisterLock = new object();

        public void RegisterReceiver(string action, IReceiver receiver)
        {
            lock(RegisterLock)
            {             
                List<IReceiver> Receivers;
                // Duplicates are not checked, so registering the same receiver twice for one
                // action makes it get each broadcast twice.
                if (!ReceiverDict.ContainsKey(action))
                {
                    Receivers = new List<IReceiver>();
                    ReceiverDict.Add(action, Receivers);
                }
                else
                {
                    Receivers = ReceiverDict[action];
                }
                Receivers.Add(receiver);
            }
        }

        public void UnregisterReceiver(IReceiver receiver)
        {
            lock (RegisterLock)
            {
                // List.Remove drops only the first match, so a receiver added twice to one action
                // stays once after one call. Emptied lists stay in the map.
                for (int i = 0; i < ReceiverDict.Count; i++)
                {
                    var pair = ReceiverDict.ElementAt(i);
                    pair.Value.Remove(receiver);
                }
            }
        }

        /// <summary>
        /// Takes RegisterLock only to copy the receivers. An unknown action is ignored.
        /// </summary>
        public void SendBroadcast(string action, BroadcastParameter parameter)
        {
            List<IReceiver> Receivers;
            lock (RegisterLock)
            {
                if(!ReceiverDict.ContainsKey(action))
                {
                    return;
                }
                Receivers = new List<IReceiver>(ReceiverDict[action]);
            }
            for (int i = 0; i < Receivers.Count; i++)
			{
                // Copied into a loop-body local so each queued lambda captures its own receiver
                // rather than the shared index i.
                IReceiver receiver = Receivers[i];
                ThreadPool.QueueUserWorkItem(p =>
                {
                    receiver.onReceive(action, parameter);
                });
			}
        }
    }
}
