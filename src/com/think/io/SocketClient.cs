/*
 * Keeps one TCP connection to a server on a single background thread and reports what happens to
 * it on the game's thread through a queue of events. Connect and Disconnect, on the game's thread,
 * set the target and bump generation under sync. Run, on the socket thread, calls Open when a
 * connection is wanted or a request waits. Once connected, it alternates Send, which drains
 * QueueCache's requests, and ReceiveAll, which hands every waiting frame to Receive. Fail, Open
 * and Receive queue events, and checkTimeout drains them into INetStateNotify calls, stopping the
 * tick once nothing is left to do. The connection fields, events, broken, connectWanted and
 * generation are touched only under sync; connected is also volatile so IsConnected can read it
 * without the lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using com.think.data.protocol;
using com.think.net;
using UnityEngine;

namespace com.think.io
{
    /*
     * The TCP connection to the server. A background thread connects to the host and port given to Connect
     * (again, after Disconnect, as soon as a request is queued), writes the requests that QueueCache queues and
     * reads the responses back into it, one frame each (FrameCodec). What happens to the connection is told to
     * NsNotify on the game's thread: Connect and sendRequest start its tick, checkTimeout tells what happened.
     */
    public class SocketClient
    {
        /// <summary>
        /// Shared by the whole game; the first Connect starts its socket thread, which runs as a
        /// background thread until the process ends.
        /// </summary>
        public static readonly SocketClient instance = new SocketClient();

        /// <summary>
        /// What the socket thread has to tell the game's thread; checkTimeout maps each value to
        /// one INetStateNotify call.
        /// </summary>
        private enum NetEvent
        {
            ErrorConnect,
            TimeOutConnect,
            ErrorSend,
            TimeOutSend,
            ErrorReceive,
            TimeOutReceive,
            Reset
        }

        public bool IsDebug;
        // seconds a connection may take
        public int timeout_connect = 10;
        // seconds a frame may take to be written or, once begun, read
        public int timeout = 30;
        /// <summary>
        /// Receives tick requests and events; when null, StartTick does nothing and checkTimeout
        /// discards the events it drains.
        /// </summary>
        public INetStateNotify NsNotify;

        private readonly object sync = new object();
        /// <summary>
        /// Filled on the socket thread, emptied by Disconnect, and drained in arrival order by
        /// checkTimeout.
        /// </summary>
        private readonly Queue<NetEvent> events = new Queue<NetEvent>();
        private string host;
        private int port;
        /// <summary>
        /// Set together with stream in Open and cleared together in Close; a null client tells Run
        /// to go through Open.
        /// </summary>
        private TcpClient client;
        private NetworkStream stream;
        private Thread thread;
        private volatile bool connected;
        /// <summary>
        /// True from Connect until a connection is made, an attempt for that target fails, or
        /// Disconnect; while false, Open connects only if QueueCache holds a request.
        /// </summary>
        private bool connectWanted;
        // lost without Disconnect: no new connection until Connect or Disconnect
        private bool broken;
        // counts Connect and Disconnect calls
        private int generation;

        public bool IsConnected
        {
            get { return connected; }
        }

        public void Connect(string host, int port)
        {
            lock (sync)
            {
                // A repeat call for the target already connected does nothing, not even start the
                // tick; any other call drops the current connection and starts over.
                if (connected && host == this.host && port == this.port)
                {
                    return;
                }
                Close();
                // Makes any Open already under way stale, so the connection it makes is kept only
                // if a request is waiting for it.
                generation++;
                this.host = host;
                this.port = port;
                broken = false;
                connectWanted = true;
                // One thread serves every connection; it is never cleared or restarted.
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "SocketClient";
                    thread.Start();
                }
            }
            // Called outside the lock so listener code does not run while sync is held.
            StartTick();
        }

        public void Disconnect()
        {
            lock (sync)
            {
                // Undelivered events are cleared so failures of the dropped connection are not
                // reported; queued requests stay, and with broken cleared a new request makes Open
                // connect to the last host again.
                Close();
                generation++;
                connectWanted = false;
                broken = false;
                events.Clear();
            }
        }

        // called now and then on the game's thread while the tick runs
        public void checkTimeout()
        {
            // Events are copied out under the lock and the callbacks run after it is released, so
            // the socket thread is not kept waiting on sync while game code runs.
            List<NetEvent> happened = new List<NetEvent>();
            bool idle;
            lock (sync)
            {
                while (events.Count > 0)
                {
                    happened.Add(events.Dequeue());
                }
                // Idle means no connection and no reason for one. After Fail broken is set, so the
                // tick stops even with requests waiting. Example: a write fails, Fail queues
                // ErrorSend then Reset and sets broken; the next call reports both, then calls
                // NS_StopTick.
                idle = !connected && (broken || !(connectWanted || QueueCache.instance.HasRequest));
            }
            if (NsNotify == null)
            {
                return;
            }
            foreach (NetEvent e in happened)
            {
                switch (e)
                {
                    case NetEvent.ErrorConnect: NsNotify.NS_ErrorConnect(); break;
                    case NetEvent.TimeOutConnect: NsNotify.NS_TimeOutConnect(); break;
                    case NetEvent.ErrorSend: NsNotify.NS_ErrorSend(); break;
                    case NetEvent.TimeOutSend: NsNotify.NS_TimeOutSend(); break;
                    case NetEvent.ErrorReceive: NsNotify.NS_ErrorReceive(); break;
                    case NetEvent.TimeOutReceive: NsNotify.NS_TimeOutReceive(); break;
                    case NetEvent.Reset: NsNotify.NS_Reset(); break;
                }
            }
            if (idle)
            {
                NsNotify.NS_StopTick();
            }
        }

        // a request was queued
        internal void Wake()
        {
            // Restarts the tick, which checkTimeout may have stopped while idle, so the outcome of
            // sending this request gets reported.
            StartTick();
        }

        private void StartTick()
        {
            if (NsNotify != null)
            {
                NsNotify.NS_StartTick();
            }
        }

        /// <summary>
        /// Each pass copies client and stream under the lock and works on them unlocked; if
        /// Connect, Disconnect or Fail replaces them meanwhile, errors on the closed one reach
        /// Fail, which ignores them because the client no longer matches.
        /// </summary>
        private void Run()
        {
            while (true)
            {
                TcpClient current;
                NetworkStream currentStream;
                lock (sync)
                {
                    current = client;
                    currentStream = stream;
                }
                if (current == null)
                {
                    // Open returns false only when there is nothing to do, so after any connect
                    // attempt, kept or failed, the loop goes on without sleeping.
                    if (!Open())
                    {
                        Thread.Sleep(10);
                    }
                    continue;
                }
                // After a failure the loop comes straight back, finds client null and goes to
                // Open; the 10 ms pause follows only a full send-and-receive pass.
                if (Send(current, currentStream) && ReceiveAll(current, currentStream))
                {
                    Thread.Sleep(10);
                }
            }
        }

        private bool Send(TcpClient current, NetworkStream currentStream)
        {
            RequestWrapper rw;
            // Sends every queued request, one frame each, until NextRequest returns null.
            while ((rw = QueueCache.instance.NextRequest()) != null)
            {
                byte[] frame;
                try
                {
                    frame = FrameCodec.Encode(rw.requestType, rw.request);
                }
                catch (Exception e)
                {
                    // A request that cannot be encoded is logged and dropped; the ones after it
                    // still go out.
                    Debug.LogError("cannot write " + rw + ": " + e.Message);
                    continue;
                }
                try
                {
                    currentStream.Write(frame, 0, frame.Length);
                }
                catch (Exception e)
                {
                    // The request already taken from the queue is not sent again; the connection
                    // is closed and this pass ends.
                    Fail(current, e, true);
                    return false;
                }
            }
            return true;
        }

        private bool ReceiveAll(TcpClient current, NetworkStream currentStream)
        {
            try
            {
                // Poll with a zero timeout returns at once and is true while data is buffered or
                // the peer has closed, so frames are read only when something is waiting; reading
                // a begun frame is bounded by the ReadTimeout set in Open.
                while (current.Client.Poll(0, SelectMode.SelectRead))
                {
                    byte type;
                    byte[] body;
                    if (!FrameCodec.Read(currentStream, out type, out body))
                    {
                        // Read reporting no frame is treated as a lost connection without an
                        // exception, so only Reset is reported.
                        Fail(current, null, false);
                        return false;
                    }
                    Receive(type, body);
                }
            }
            catch (Exception e)
            {
                // Any exception while polling, reading or handling a frame counts as a receive
                // failure; Fail tells a timeout from other errors.
                Fail(current, e, false);
                return false;
            }
            return true;
        }

        private void Receive(byte type, byte[] body)
        {
            ResponseWrapper rw = new ResponseWrapper();
            rw.responseType = type;
            string error = null;
            // An unknown type byte or a body that fails to decode drops only that frame and queues
            // ErrorReceive; the connection stays open and reading goes on.
            Type responseClass = ProtocolManager.instance.GetResponseClass(type);
            if (responseClass == null)
            {
                error = "unknown type";
            }
            else
            {
                try
                {
                    rw.response = FrameCodec.Decode(responseClass, body);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
            }
            if (error != null)
            {
                if (IsDebug)
                {
                    Debug.LogWarning("bad response " + type + ": " + error);
                }
                lock (sync)
                {
                    events.Enqueue(NetEvent.ErrorReceive);
                }
                return;
            }
            QueueCache.instance.AddResponse(rw);
        }

        // connects when a connection is wanted; false when there is nothing to do
        private bool Open()
        {
            // Target and generation are copied under the lock; the connect itself runs unlocked so
            // Connect and Disconnect are not held up for up to timeout_connect seconds.
            string toHost;
            int toPort;
            int generation;
            lock (sync)
            {
                // broken blocks reconnecting after Fail, even with requests queued, until Connect
                // or Disconnect clears it.
                if (host == null || broken || !(connectWanted || QueueCache.instance.HasRequest))
                {
                    return false;
                }
                toHost = host;
                toPort = port;
                generation = this.generation;
            }
            TcpClient c = new TcpClient();
            NetEvent failure = NetEvent.ErrorConnect;
            try
            {
                // Wait takes milliseconds: the default timeout_connect of 10 waits 10000 ms and
                // returns false on timeout, while a refused connect faults the task so Wait throws
                // and the catch reports ErrorConnect.
                if (c.ConnectAsync(toHost, toPort).Wait(timeout_connect * 1000))
                {
                    // Turns off Nagle's algorithm so small request frames are sent without waiting
                    // to be batched.
                    c.NoDelay = true;
                    NetworkStream s = c.GetStream();
                    // With the default timeout of 30, each read and write on the stream may take
                    // up to 30000 ms.
                    s.ReadTimeout = timeout * 1000;
                    s.WriteTimeout = timeout * 1000;
                    bool kept = false;
                    lock (sync)
                    {
                        // still wanted: no Connect or Disconnect since, or a request waits for this host
                        if (client == null && host == toHost && port == toPort && !broken
                            && (generation == this.generation || QueueCache.instance.HasRequest))
                        {
                            client = c;
                            stream = s;
                            connected = true;
                            connectWanted = false;
                            kept = true;
                        }
                    }
                    // A connection nobody wants any more is closed; true is still returned so Run
                    // loops without sleeping.
                    if (!kept)
                    {
                        c.Close();
                    }
                    else if (IsDebug)
                    {
                        Debug.Log("connected to " + toHost + ":" + toPort);
                    }
                    return true;
                }
                // Reached only when Wait returned false.
                failure = NetEvent.TimeOutConnect;
            }
            catch (Exception e)
            {
                if (IsDebug)
                {
                    Debug.LogWarning("connect to " + toHost + ":" + toPort + " failed: " + e.Message);
                }
            }
            c.Close();
            lock (sync)
            {
                // Only a failure for the current target is reported; if Connect moved to another
                // host meanwhile, that target's state and requests are left alone.
                if (host == toHost && port == toPort)
                {
                    // the requests queued for it are dropped; the next one tries again
                    connectWanted = false;
                    QueueCache.instance.ClearRequests();
                    events.Enqueue(failure);
                }
            }
            return true;
        }

        // the connection broke while in use; nothing to tell when it was closed on purpose
        private void Fail(TcpClient c, Exception e, bool sending)
        {
            lock (sync)
            {
                // A client that is no longer current was closed by Connect, Disconnect or an
                // earlier Fail, so its errors are not reported.
                if (c != client)
                {
                    return;
                }
                Close();
                broken = true;
                if (e != null)
                {
                    // Stream timeouts arrive as an exception wrapping a SocketException with
                    // TimedOut; anything else counts as an error.
                    bool timedOut = e.InnerException is SocketException
                        && ((SocketException)e.InnerException).SocketErrorCode == SocketError.TimedOut;
                    if (sending)
                    {
                        events.Enqueue(timedOut ? NetEvent.TimeOutSend : NetEvent.ErrorSend);
                    }
                    else
                    {
                        events.Enqueue(timedOut ? NetEvent.TimeOutReceive : NetEvent.ErrorReceive);
                    }
                }
                // Reset follows every loss, also when e is null, so the listener hears that the
                // connection is gone.
                events.Enqueue(NetEvent.Reset);
            }
            if (IsDebug)
            {
                Debug.LogWarning("connection lost" + (e != null ? ": " + e.Message : ""));
            }
        }

        private void Close()
        {
            // The caller must hold sync, as Connect, Disconnect and Fail do; clearing client makes
            // Run go through Open next.
            connected = false;
            if (client != null)
            {
                client.Close();
                client = null;
                stream = null;
            }
        }
    }
}
