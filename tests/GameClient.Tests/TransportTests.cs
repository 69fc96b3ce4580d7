using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.think.data.protocol;
using com.think.io;
using com.think.messages;
using com.think.net;
using Thrift.Collections;
using Xunit;

public class TransportTests
{
    // A request crosses a loopback socket through QueueCache and SocketClient and is read back field for field;
    // the answer, with lists, a map of nested structs and __isset flags, comes back out of QueueCache.dequeue.
    [Fact]
    public void RequestAndResponseCrossTheSocketFieldForField()
    {
        // The request and response code tables must be filled before sending or looking up any
        // code.
        ProtocolManager.instance.Init();
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            // Clears anything queued by earlier tests, so the dequeue loop only sees this test's
            // answer.
            QueueCache.instance.reset();
            SocketClient.instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            EquipmentWashRequest request = new EquipmentWashRequest();
            request.ReqType = 4;
            request.InstanceId = 123456;
            request.LockTrough = new THashSet<byte> { 1, 3 };
            request.BatchWashLockIndex = 255;
            RequestWrapper rw = new RequestWrapper();
            rw.requestType = 95;
            rw.request = request;
            QueueCache.instance.sendRequest(rw);

            using (TcpClient server = listener.AcceptTcpClient())
            {
                NetworkStream stream = server.GetStream();
                byte type;
                byte[] body;
                Assert.True(FrameCodec.Read(stream, out type, out body));
                Assert.Equal(95, type);
                // Code 95 is decoded with the first class registered for it.
                EquipmentWashRequest read = (EquipmentWashRequest)FrameCodec.Decode(ProtocolManager.instance.GetRequestClasses(type)[0], body);
                Assert.Equal(4, read.ReqType);
                Assert.Equal(123456, read.InstanceId);
                Assert.Equal(new byte[] { 1, 3 }, new List<byte>(read.LockTrough).ToArray());
                Assert.Equal(255, read.BatchWashLockIndex);

                PlayerFightResponse response = new PlayerFightResponse();
                response.AttackerName = "曹操";
                response.IsSucc = true;
                response.ListAward = new List<ResourceResponse> { new ResourceResponse() };
                response.AttackerFriend = new Dictionary<byte, FightFriendDataResponse>();
                FightFriendDataResponse friend = new FightFriendDataResponse();
                friend.Role_instance_id = 7;
                friend.Category = 2;
                response.AttackerFriend[1] = friend;
                // The code comes from the registry, so the frame matches whatever number
                // PlayerFightResponse maps to.
                byte code = (byte)ProtocolManager.instance.GetResponseCode(typeof(PlayerFightResponse));
                byte[] frame = FrameCodec.Encode(code, response);
                stream.Write(frame, 0, frame.Length);

                ResponseWrapper answer = null;
                // dequeue returns null until an answer has arrived; polling gives up after 100 ×
                // 20 ms = 2 s.
                for (int i = 0; i < 100 && answer == null; i++)
                {
                    Thread.Sleep(20);
                    answer = QueueCache.instance.dequeue();
                }
                Assert.NotNull(answer);
                Assert.Equal((byte)ResponseType.PlayerFightResponse, answer.responseType);
                PlayerFightResponse got = (PlayerFightResponse)answer.response;
                Assert.Equal("曹操", got.AttackerName);
                Assert.True(got.IsSucc);
                // A list holding one default item still counts as set.
                Assert.True(got.__isset.listAward);
                Assert.Single(got.ListAward);
                // defeat_score was never assigned, so its flag stays false and the value null.
                Assert.False(got.__isset.defeat_score);
                Assert.Null(got.Defeat_score);
                Assert.Equal(7, got.AttackerFriend[1].Role_instance_id);
                Assert.Equal(2, got.AttackerFriend[1].Category);
            }
        }
        finally
        {
            // The client and listener are singletons or ports shared with other tests, so they are
            // closed even when an assertion fails.
            SocketClient.instance.Disconnect();
            listener.Stop();
        }
    }
}
