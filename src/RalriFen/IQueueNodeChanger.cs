/*
 * WCF service contract with two operations: one sends a print-queue node change described by a
 * mode plus optional indices and level, the other returns the queue as strings.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace RalriFen
{
    [ServiceContract]
    public interface IQueueNodeChanger
    {
        [OperationContract]
        void SendQueueNode(QueueNodeChangerMode mode, object taskInfo=null, int oldIndex = 0, int newIndex = 0, int parentIndex=0, int level = 0);
        [OperationContract]
        List<String> GetQueueList();
    }
}
