// Stands in for the game's server: listens on 127.0.0.1 and answers each request with the responses ResponseParser handles for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Thrift.Protocol;
using com.think.data.protocol;
using com.think.io;
using com.think.net;

public class GameServer
{
    /*
     * "code RequestClass [type] -> ResponseType members": what answers each request that RequestFactory sends.
     * A row with a type is taken when the request's Type (or ReqType, CollectType, IsRecruit) has that value; otherwise the row without one.
     * No answer (no ResponseParser case): 9 ExitGame, 20 MapArea, 25 RecruitGeneralList, 39 FarmlandOre, 47 Alipay,
     * 57 DataCollection, 58 ExceptionCollection, 64 ToShowOff, 71 Question, 77 PlayerBelle, 85 ActivationCodes;
     * 56 ServiceProblem type 0 (the client lists a submitted question itself).
     * 26 RecruitGeneral with IsRecruit False (a dismissal) asks how to smelt the general's weapon (PublicResponse opens
     * GeneralFireViewer); the choice (101 Public, sent only from there) dismisses him.
     * A row "type award" is taken when the request also names an Award_id (a box's reward taken, not the box opened).
     */
    private static readonly string[] PAIRS =
    {
        "4 ServerRequest 0 -> ServerListResponse", "4 ServerRequest -> LoginResponse",
        "5 LoginRequest 254 -> AccountResponse", "5 LoginRequest -> AccountResponse ServerResponse",
        "6 EnterGameRequest 1 -> OpenWorldMapResponse", "6 EnterGameRequest -> EnterGameResponse GeneralListResponse CDTimeListResponse MorrowAwardListResponse SystemAnnouncesResponse"
            + " UpdatePLayerAttributeListResponse QuestNotifyResponse ShortMsgListResponse",
        "12 PlayerBagRequest -> PlayerBagResponse", "13 EquipmentIntensifyRequest -> EquipmentIntensifyResponse",
        "14 PlayerKnowledgeRequest -> PlayerKnowledgeResponse", "15 PlayerKnowledgeUpgradeRequest -> PlayerKnowledgeUpgradeResponse",
        "21 PlayerFightRequest -> PlayerFightResponse", "23 PlayerFightRerunRequest -> PlayerFightResponse",
        "24 PlayerCityRequest -> PlayerCityResponse", "26 RecruitGeneralRequest -> RecruitGeneralResponse",
        "26 RecruitGeneralRequest False -> PublicResponse",
        "27 ConfirmmationRequest -> ConfirmmationResponse", "28 CDTimeRequest -> CDTimeResponse",
        "29 PlayerEmbattleRequest 1 -> EmbattleListResponse UpdateGeneralAttributeResponse",
        "29 PlayerEmbattleRequest 3 -> EmbattleListResponse UpdateGeneralAttributeResponse",
        "29 PlayerEmbattleRequest -> EmbattleListResponse", "30 PlayerWashPointRequest -> PlayerWashPointResponse",
        "31 LegionFightRequest -> LegionFightResponse",
        "32 DungeonRequest 0 -> DungeonMapResponse", "32 DungeonRequest 1 -> PlayerFightResponse", "32 DungeonRequest -> DungeonModelResponse",
        "32 DungeonRequest 6 -> AwardBoxListRensponse", "32 DungeonRequest 6 award -> UIHintListResponse",
        "33 GVE_FightCreateRequest -> Player_GVE_InfoListResponse", "34 CollectRequest -> CollectResponse",
        "35 PlayerTrainRequest 2 -> PlayerTrainResponse", "35 PlayerTrainRequest -> PlayerTrainListResponse",
        "36 ConscriptRequest -> ConscriptResponse", "37 FoodRequest -> FoodResponse",
        "38 QuestRequest 0 -> QuestListResponse", "38 QuestRequest -> QuestResponse",
        "40 RankingRequest 4 -> HeroRankingResponse", "40 RankingRequest 2 -> PlayerFightResponse RankingResponse", "40 RankingRequest -> RankingResponse UpdatePLayerAttributeListResponse",
        "41 EquipmentSynthesizeRequest -> ItemSynthesizeMaterialResponse",
        "42 BossDungeonRequest -> BossDungeonGeneralListResponse",
        "43 PlayerOrdnanceRequest 7 -> ListExchangeOrdnanceResponse",
        "43 PlayerOrdnanceRequest -> OrdnanceBusinessmanResponse", "44 PlayerOrdnanceBagRequest -> PlayerOrdnanceBagResponse",
        "45 ActivityRequest 6 -> ClanFightMapResponse ClanFightPlayerBuffListResponse", "45 ActivityRequest 7 -> NationMapResponse",
        "45 ActivityRequest -> ActiveteListResponse", "46 BossFightRequest -> BossFightMenuResponse",
        "48 OprationRequest -> OprationNotifyResponse", "49 ShortMsgRequest -> ShortMsgListResponse",
        "50 WordMapRequest -> MapItemsListResponse", "50 WordMapRequest 2 -> PlayerMapItemsResponse",
        "51 HaremRequest -> HaremListResponse",
        "52 AwardMenuRequest -> AwardMenuListResponse", "53 CureWaterReqeust -> CureWaterResponse", "54 BuyRequest -> UpdatePlayerAttributeResponse",
        "55 UniqueSkillRequest -> UniqueSkillListResponse", "56 ServiceProblemRequest 1 -> ServiceProblemListResponse",
        "59 StoreRequest -> StoreListResponse", "60 QianDaoRequest -> QianDaoResponse",
        "61 PersonsDungeonRequest -> PersonsDungeonListResponse",
        "61 PersonsDungeonRequest 1 -> DungeonWarListResponse",
        "61 PersonsDungeonRequest 2 -> PersonsDungeonListResponse PersonsDungeonPlayersListResponse",
        "61 PersonsDungeonRequest 3 -> PersonsDungeonUpdateNumberResponse", "61 PersonsDungeonRequest 4 -> PersonsDungeonPlayersResponse",
        "61 PersonsDungeonRequest 5 -> PersonsDungeonDeleteResponse", "61 PersonsDungeonRequest 6 -> PersonsDungeonPlayersResponse",
        "61 PersonsDungeonRequest 7 -> PersonsDungeonPlayersResponse", "61 PersonsDungeonRequest 8 -> PlayerFightResponse",
        "61 PersonsDungeonRequest 9 -> ", "62 PlayerStrategyRequest -> PlayerStrategyListResponse",
        "63 ChatRequest -> ChatResponse", "65 WorldCollectRequest -> WorldCollectListResponse",
        "65 WorldCollectRequest 2 -> WorldMapInfluenceResponse",
        "66 PlayerTreasuryRequest -> PlayerTreasuryResponse", "67 ThroughDungeonRequest -> ThroughDungeonGeneralListResponse",
        "68 YeePayRequest -> YeePayResponse", "70 PlayerRecruitGeneralRequest -> PlayerRecruitGeneralResponse",
        "72 QueryPlayerDetailRequest -> QueryPlayerDetailResponse", "73 FriendsRequest -> MyFriendsResponse",
        "74 ExpeditionRequest -> ExpeditionMenuResponse", "75 RollDiceRequest -> RollDiceResponse",
        "76 PickPeachRequest -> PickPeachResponse", "78 TurnplateRequest -> TurnplateResponse",
        "80 KingsFightRequest -> KingsFightResponse", "81 InheritRequest -> InheritResponse",
        "82 KingsFightRequest -> KingsFightResponse", "82 GVGFightRequest -> GVGObjectResponse",
        "83 TopRequest -> TopResponse", "84 InvestitureRequest -> InvestitureResponse",
        "86 ArmyAdviserRequest -> ArmyAdviserListResponse", "102 ArmyAdviserRequest -> ArmyUnitsResponse",
        "87 NewPlunderRequest -> NewPlunderResponse", "88 BloodyBattleRequest -> BloodyBattleResponse",
        "89 PlayerStarBagRequest -> PlayerStarBagResponse", "90 ActiveDegreeRequest -> ActiveDegreeResponse",
        "91 TurntableRequest -> TurnplateResponse1", "92 ClanRequest -> ClanResponse",
        "93 ClanRankingRequest 3 -> KillNumRankListResponse", "93 ClanRankingRequest -> ClanRankingListResponse",
        "94 ClanKnowledgeRequest -> PlayerClanKnowledgeResponse", "95 EquipmentWashRequest -> EquipmentWashResponse",
        "96 ClanFightRequest 1 -> ClanFightPlayerBuffResponse", "96 ClanFightRequest -> ClanFightMapResponse",
        "97 NewCrossServerKingsFightRequest -> NewCrossServerKingsResponse",
        "98 SpecialEquipmentRequest 3 -> PlayerDebrisBagResponse", "98 SpecialEquipmentRequest 4 -> PlayerDebrisBagResponse",
        "98 SpecialEquipmentRequest 5 -> PlayerDebrisBagResponse", "98 SpecialEquipmentRequest -> SpecialEquipmentPanelResponse", "99 SyceeStoreRequest -> PrivateListStoreResponse",
        "100 DoorsRequest -> DoorsMapResponse", "100 DoorsRequest 1 -> DoorsMonsterResponse",
        "100 DoorsRequest 2 -> DoorsSweepResponse PlayerFightResponse", "101 PublicRequest -> RecruitGeneralResponse",
        "103 MiningRequest 0 -> MiningMainResponse", "103 MiningRequest 3 -> MiningLogsResponse", "103 MiningRequest -> MiningResponse",
        "104 LivingStoneRequest 0 -> PlayerLivingStoneBagResponse", "104 LivingStoneRequest 1 -> LivingStoneShopResponse",
        "104 LivingStoneRequest 2 -> LivingStoneShopResponse",
        "104 LivingStoneRequest 3 -> LivingStoneUpgradeListResponse", "104 LivingStoneRequest 4 -> LivingStoneUpgradeListResponse",
        "104 NationFightRequest -> PlayerFightResponse NationMapResponse",
        "105 OtherRequest -> PayRecordListResponse"
    };

    private static readonly object consoleLock = new object();
    private static int connections;
    // the open connections of each port, for Drop
    private static readonly Dictionary<int, List<TcpClient>> open = new Dictionary<int, List<TcpClient>>();
    private static readonly Dictionary<int, ResponseBuilder> builders = new Dictionary<int, ResponseBuilder>();

    public static void Main(string[] args)
    {
        Listen(args.Length > 0 ? int.Parse(args[0]) : 8001);
        Thread.Sleep(Timeout.Infinite);
    }

    // Starts a server with its own memory of what clients sent on 127.0.0.1:port (0: any free port); returns the port.
    public static int Listen(int port)
    {
        ProtocolManager.instance.Init();
        foreach (string row in PAIRS)
        {
            foreach (string name in Answers(row))
            {
                ResponseType code;
                if (!Enum.TryParse(name, out code) || ProtocolManager.instance.GetResponseClass((byte)code) == null)
                {
                    Log("no response class for " + name);
                }
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        ResponseBuilder builder = new ResponseBuilder(Path.Combine(AppContext.BaseDirectory, "sample.json"), "127.0.0.1", port);
        Log("listening on 127.0.0.1:" + port);
        int listening = port;
        lock (open)
        {
            open[listening] = new List<TcpClient>();
            builders[listening] = builder;
        }
        Thread accept = new Thread(delegate()
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                int id = Interlocked.Increment(ref connections);
                lock (open)
                {
                    open[listening].Add(client);
                }
                Thread thread = new Thread(delegate() { Serve(client, id, builder); });
                thread.IsBackground = true;
                thread.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
        return port;
    }

    // Closes the connections open on that port, as a lost network would; the server goes on listening.
    public static void Drop(int port)
    {
        lock (open)
        {
            foreach (TcpClient client in open[port])
            {
                client.Close();
            }
            open[port].Clear();
        }
    }

    // Sends a message the server sends unasked (a push: a country's new notice...), from the sample, to the clients on that port.
    public static void Push(int port, string responseType)
    {
        byte code = (byte)(ResponseType)Enum.Parse(typeof(ResponseType), responseType);
        byte[] frame = FrameCodec.Encode(code, builders[port].Build(ProtocolManager.instance.GetResponseClass(code), null));
        lock (open)
        {
            foreach (TcpClient client in open[port])
            {
                lock (client)
                {
                    if (client.Connected)
                    {
                        client.GetStream().Write(frame, 0, frame.Length);
                    }
                }
            }
        }
    }

    private static void Serve(TcpClient client, int id, ResponseBuilder builder)
    {
        Log(id + " connected");
        try
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte type;
                byte[] body;
                while (FrameCodec.Read(stream, out type, out body))
                {
                    if (type == 0 && body.Length == 0)
                    {
                        continue; // heartbeat
                    }
                    TBase request = Decode(type, body);
                    if (request == null)
                    {
                        Log(id + " <- " + type + " (no request class)");
                        continue;
                    }
                    Log(id + " <- " + type + " " + request.GetType().Name);
                    foreach (string name in Answers(type, request))
                    {
                        byte code = (byte)(ResponseType)Enum.Parse(typeof(ResponseType), name);
                        Type responseClass = ProtocolManager.instance.GetResponseClass(code);
                        byte[] frame = FrameCodec.Encode(code, builder.Build(responseClass, request));
                        lock (client)
                        {
                            stream.Write(frame, 0, frame.Length);
                        }
                        Log(id + " -> " + code + " " + responseClass.Name);
                    }
                    builder.Remember(request);
                }
            }
        }
        catch (Exception e)
        {
            Log(id + " " + e.GetType().Name + ": " + e.Message);
        }
        Log(id + " closed");
    }

    // Of the classes sent under this code, the one whose decode writes back the same bytes.
    private static TBase Decode(byte type, byte[] body)
    {
        List<Type> classes = ProtocolManager.instance.GetRequestClasses(type);
        TBase first = null;
        if (classes == null)
        {
            return null;
        }
        foreach (Type requestClass in classes)
        {
            TBase request = FrameCodec.Decode(requestClass, body);
            if (first == null)
            {
                first = request;
            }
            byte[] again = FrameCodec.Encode(type, request);
            bool same = again.Length == body.Length + 5;
            for (int i = 0; same && i < body.Length; i++)
            {
                same = again[i + 5] == body[i];
            }
            if (same)
            {
                return request;
            }
        }
        return first;
    }

    private static string[] Answers(byte type, TBase request)
    {
        string key = type + " " + request.GetType().Name;
        object selector = null;
        foreach (string name in new string[] { "Type", "ReqType", "CollectType", "IsRecruit" })
        {
            if (selector == null && request.GetType().GetProperty(name) != null)
            {
                selector = request.GetType().GetProperty(name).GetValue(request);
            }
        }
        string[] answers = new string[0];
        string[] typed = null;
        foreach (string row in PAIRS)
        {
            string head = row.Substring(0, row.IndexOf(" -> "));
            if (selector != null && head == key + " " + selector + " award" && Awarded(request))
            {
                return Answers(row);
            }
            if (selector != null && head == key + " " + selector && typed == null)
            {
                typed = Answers(row);
            }
            if (head == key)
            {
                answers = Answers(row);
            }
        }
        return typed != null ? typed : answers;
    }

    private static bool Awarded(TBase request)
    {
        System.Reflection.PropertyInfo award = request.GetType().GetProperty("Award_id");
        return award != null && (int)award.GetValue(request) != 0;
    }

    private static string[] Answers(string row)
    {
        return row.Substring(row.IndexOf(" -> ") + 4).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    }

    private static void Log(string line)
    {
        lock (consoleLock)
        {
            Console.WriteLine(line);
        }
    }
}
