/*
 * Holds the outgoing RequestWrapper queue, in first-in first-out order, and the list of incoming
 * ResponseWrapper objects. It also holds the session id, an optional adapter told about each
 * arrival, and a debug switch that logs both directions. sendRequest, dequeue and GetResponse are
 * public, while reading and clearing requests and adding responses are internal. Every access to
 * either collection happens under a lock on that collection.
 */
using System.Collections.Generic;
using com.net.interfaces;
using UnityEngine;

namespace com.think.io
{
    /*
     * The requests waiting for SocketClient to send them and the responses waiting for the game to handle them.
     */
    public class QueueCache
    {
        public static readonly QueueCache instance = new QueueCache();

        // the heartbeat is a frame of this type with no message
        public const byte HEART_REQUEST = 0;

        private readonly Queue<RequestWrapper> requests = new Queue<RequestWrapper>();
        private readonly List<ResponseWrapper> responses = new List<ResponseWrapper>();

        public string SessionId;
        public IAdapter Adapter;
        public bool IsDebug;

        public void sendRequest(RequestWrapper rw)
        {
            sendRequest(rw, false);
        }

        // checkLoading: the game shows its loading lock until the answer comes (SceneManager's part)
        public void sendRequest(RequestWrapper rw, bool checkLoading)
        {
            if (IsDebug)
            {
                Debug.Log("send " + rw);
            }
            lock (requests)
            {
                // The request is queued before SocketClient is woken, so it is already waiting
                // when Wake is called.
                requests.Enqueue(rw);
            }
            SocketClient.instance.Wake();
        }

        public void addHeartRequest()
        {
            RequestWrapper rw = new RequestWrapper();
            // Heartbeats go through the normal path, so a heartbeat waits behind any requests
            // already queued.
            rw.requestType = HEART_REQUEST;
            sendRequest(rw);
        }

        public ResponseWrapper dequeue()
        {
            lock (responses)
            {
                if (responses.Count == 0)
                {
                    return null;
                }
                ResponseWrapper rw = responses[0];
                // Responses come out oldest first; RemoveAt(0) shifts the rest of the list down.
                responses.RemoveAt(0);
                return rw;
            }
        }

        // takes every waiting response of this type out of the queue
        public List<ResponseWrapper> GetResponse(byte responseType)
        {
            List<ResponseWrapper> list = new List<ResponseWrapper>();
            lock (responses)
            {
                for (int i = 0; i < responses.Count; i++)
                {
                    if (responses[i].responseType == responseType)
                    {
                        list.Add(responses[i]);
                        responses.RemoveAt(i);
                        // Stepping back after a removal makes the loop test the element that
                        // shifted into slot i. Example: types [3, 5, 3] asked for 3 return both 3s
                        // and leave [5].
                        i--;
                    }
                }
            }
            return list;
        }

        public void reset()
        {
            lock (requests)
            {
                requests.Clear();
            }
            lock (responses)
            {
                responses.Clear();
            }
            // The session id is cleared along with both queues. The two locks are taken one after
            // the other, never nested.
            SessionId = null;
        }

        internal bool HasRequest
        {
            get
            {
                lock (requests)
                {
                    return requests.Count > 0;
                }
            }
        }

        internal RequestWrapper NextRequest()
        {
            lock (requests)
            {
                return requests.Count > 0 ? requests.Dequeue() : null;
            }
        }

        internal void ClearRequests()
        {
            lock (requests)
            {
                requests.Clear();
            }
        }

        internal void AddResponse(ResponseWrapper rw)
        {
            if (IsDebug)
            {
                Debug.Log("receive " + rw);
            }
            lock (responses)
            {
                responses.Add(rw);
            }
            // The adapter is called outside the lock and gets only the type code; by then the
            // response is already in the list.
            if (Adapter != null)
            {
                Adapter.adapterTBase(rw.responseType);
            }
        }
    }
}
