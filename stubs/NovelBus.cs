// Stands in for the station framework's message bus, which is the maker's and not here: a small
// in-process bus. A broadcast reaches every node that subscribed to its id, delivered on one bus
// thread in the order of broadcast, never on the caller's thread.
using NovelBusInterface;
using NovelBusMessageDefine;
using NovelModuleBaseNS;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace NovelBusInterface
{
    public interface INovelBusNode
    {
        string BusNodeName { get; }

        int SubscribeMessage(List<string> messageIds);

        void BroadcastMessage(string messageId, string senderName, byte[] data);
    }
}

namespace NovelBusMessageDefine
{
    public class BusMessage
    {
        public string sMessageID;
        public byte[] pData;
    }
}

namespace NovelBusNodeCS
{
    public class NovelBusNode : INovelBusNode
    {
        private static readonly List<NovelBusNode> Nodes = new List<NovelBusNode>();
        private static readonly BlockingCollection<Action> Deliveries = new BlockingCollection<Action>();

        private readonly HashSet<string> subscribed = new HashSet<string>();
        private readonly Action<INovelBusNode, BusMessage> receiver;

        static NovelBusNode()
        {
            new Thread(() =>
            {
                foreach (Action deliver in Deliveries.GetConsumingEnumerable())
                    deliver();
            }) { IsBackground = true, Name = "NovelBus" }.Start();
        }

        /// <summary>
        /// Joins the bus; every message this node subscribes to is handed to receiver.
        /// </summary>
        public NovelBusNode(string busNodeName, Action<INovelBusNode, BusMessage> receiver)
        {
            BusNodeName = busNodeName;
            this.receiver = receiver;
            lock (Nodes)
                Nodes.Add(this);
        }

        /// <summary>
        /// Registers a module on a node of its own, as the host does, and reports the result to it.
        /// </summary>
        public static NovelBusNode RegistModule(NovelModuleBase module)
        {
            NovelBusNode node = new NovelBusNode(module.ModelName, module.OnReceiveMessage);
            module.OnRegistResult(node, true, "");
            return node;
        }

        public string BusNodeName { get; }

        public int SubscribeMessage(List<string> messageIds)
        {
            lock (Nodes)
                subscribed.UnionWith(messageIds);
            return 0;
        }

        public void BroadcastMessage(string messageId, string senderName, byte[] data)
        {
            List<NovelBusNode> targets;
            lock (Nodes)
                targets = Nodes.FindAll(node => node.subscribed.Contains(messageId));
            foreach (NovelBusNode node in targets)
                Deliveries.Add(() => node.receiver(node, new BusMessage { sMessageID = messageId, pData = data }));
        }
    }
}
