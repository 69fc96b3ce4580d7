/*
 * Init builds four lookup tables between one-byte frame codes and the message classes in
 * com.think.messages, finding the classes by reflection in this assembly. Response classes come
 * from the ResponseType enum, with RESPONSES renaming the members whose class name differs;
 * request classes come from the code-and-name pairs in REQUESTS. A code can stand for several
 * request classes, so a request lookup by code returns a list, while each class reports one code.
 * Init must run before any lookup; until then every lookup answers null or -1.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.think.io;

namespace com.think.data.protocol
{
    /*
     * Message classes of com.think.messages by frame type: a response class is the one named like its ResponseType
     * member; request codes are the requestType values RequestFactory gives each request class (82 and 104 are
     * each used by two classes, ArmyAdviserRequest goes out as 86 and as 102).
     */
    public class ProtocolManager
    {
        public static readonly ProtocolManager instance = new ProtocolManager();

        private const string MESSAGES = "com.think.messages.";

        /// <summary>
        /// Each entry is a decimal code, one space, then a class name. Codes must stay within 0 to
        /// 255 because Init parses them with byte.Parse. Names not found in the assembly are
        /// skipped.
        /// </summary>
        private static readonly string[] REQUESTS =
        {
            "4 ServerRequest", "5 LoginRequest", "6 EnterGameRequest", "9 ExitGameRequest",
            "12 PlayerBagRequest", "13 EquipmentIntensifyRequest", "14 PlayerKnowledgeRequest", "15 PlayerKnowledgeUpgradeRequest",
            "20 MapAreaRequest", "21 PlayerFightRequest", "23 PlayerFightRerunRequest", "24 PlayerCityRequest",
            "25 RecruitGeneralListRequest", "26 RecruitGeneralRequest", "27 ConfirmmationRequest", "28 CDTimeRequest",
            "29 PlayerEmbattleRequest", "30 PlayerWashPointRequest", "31 LegionFightRequest", "32 DungeonRequest",
            "33 GVE_FightCreateRequest", "34 CollectRequest", "35 PlayerTrainRequest", "36 ConscriptRequest",
            "37 FoodRequest", "38 QuestRequest", "39 FarmlandOreRequest", "40 RankingRequest",
            "41 EquipmentSynthesizeRequest", "42 BossDungeonRequest", "43 PlayerOrdnanceRequest", "44 PlayerOrdnanceBagRequest",
            "45 ActivityRequest", "46 BossFightRequest", "47 AlipayRequest", "48 OprationRequest",
            "49 ShortMsgRequest", "50 WordMapRequest", "51 HaremRequest", "52 AwardMenuRequest",
            "53 CureWaterReqeust", "54 BuyRequest", "55 UniqueSkillRequest", "56 ServiceProblemRequest",
            "57 DataCollectionRequest", "58 ExceptionCollectionRequest", "59 StoreRequest", "60 QianDaoRequest",
            "61 PersonsDungeonRequest", "62 PlayerStrategyRequest", "63 ChatRequest", "64 ToShowOffRequest",
            "65 WorldCollectRequest", "66 PlayerTreasuryRequest", "67 ThroughDungeonRequest", "68 YeePayRequest",
            "70 PlayerRecruitGeneralRequest", "71 QuestionRequest", "72 QueryPlayerDetailRequest", "73 FriendsRequest",
            "74 ExpeditionRequest", "75 RollDiceRequest", "76 PickPeachRequest", "77 PlayerBelleRequest",
            "78 TurnplateRequest", "80 KingsFightRequest", "81 InheritRequest", "82 KingsFightRequest",
            "82 GVGFightRequest", "83 TopRequest", "84 InvestitureRequest", "85 ActivationCodesRequest",
            "86 ArmyAdviserRequest", "87 NewPlunderRequest", "88 BloodyBattleRequest", "89 PlayerStarBagRequest",
            "90 ActiveDegreeRequest", "91 TurntableRequest", "92 ClanRequest", "93 ClanRankingRequest",
            "94 ClanKnowledgeRequest", "95 EquipmentWashRequest", "96 ClanFightRequest", "97 NewCrossServerKingsFightRequest",
            "98 SpecialEquipmentRequest", "99 SyceeStoreRequest", "100 DoorsRequest", "101 PublicRequest",
            "102 ArmyAdviserRequest", "103 MiningRequest", "104 NationFightRequest", "104 LivingStoneRequest",
            "105 OtherRequest"
        };

        // ResponseType members whose message class has another name
        private static readonly string[] RESPONSES = { "ActiveteListResponse ListActivityResponse", "TurnplateResponse1 TurntableResponse" };

        /// <summary>
        /// Maps a code to its response class. If two enum members share a value, only one class
        /// stays under that code.
        /// </summary>
        private readonly Dictionary<byte, Type> responseClasses = new Dictionary<byte, Type>();
        /// <summary>
        /// Maps a response class to its code. A class reached from more than one member keeps the
        /// first code met.
        /// </summary>
        private readonly Dictionary<Type, byte> responseCodes = new Dictionary<Type, byte>();
        /// <summary>
        /// Maps a code to every request class sent with it, in REQUESTS order. For example, 82
        /// holds KingsFightRequest and then GVGFightRequest.
        /// </summary>
        private readonly Dictionary<byte, List<Type>> requestClasses = new Dictionary<byte, List<Type>>();
        /// <summary>
        /// Maps a request class to the first code it has in REQUESTS order, so ArmyAdviserRequest
        /// gives 86, not 102.
        /// </summary>
        private readonly Dictionary<Type, byte> requestCodes = new Dictionary<Type, byte>();

        public void Init()
        {
            // Clearing first makes a second Init a full rebuild rather than a merge.
            responseClasses.Clear();
            responseCodes.Clear();
            requestClasses.Clear();
            requestCodes.Clear();
            Assembly assembly = typeof(ProtocolManager).Assembly;
            foreach (string name in Enum.GetNames(typeof(ResponseType)))
            {
                string className = name;
                // Each alias line is checked against the member name plus a space, so
                // "TurnplateResponse" would not match the line for "TurnplateResponse1". A member
                // with no alias keeps its own name.
                foreach (string item in RESPONSES)
                {
                    if (item.StartsWith(name + " "))
                    {
                        className = item.Substring(name.Length + 1);
                    }
                }
                Type type = assembly.GetType(MESSAGES + className);
                // Members with no matching class are left out of both response tables.
                if (type != null)
                {
                    // The code is the enum member's numeric value cast to byte.
                    byte code = (byte)(ResponseType)Enum.Parse(typeof(ResponseType), name);
                    responseClasses[code] = type;
                    if (!responseCodes.ContainsKey(type))
                    {
                        responseCodes[type] = code;
                    }
                }
            }
            foreach (string item in REQUESTS)
            {
                string[] pair = item.Split(' ');
                // Example: "82 GVGFightRequest" splits into code 82 and the class
                // com.think.messages.GVGFightRequest.
                byte code = byte.Parse(pair[0]);
                Type type = assembly.GetType(MESSAGES + pair[1]);
                if (type == null)
                {
                    continue;
                }
                List<Type> types;
                if (!requestClasses.TryGetValue(code, out types))
                {
                    types = new List<Type>();
                    requestClasses[code] = types;
                }
                types.Add(type);
                // Only the first code seen is kept for each class: KingsFightRequest is listed
                // under 80 and 82 and reports 80.
                if (!requestCodes.ContainsKey(type))
                {
                    requestCodes[type] = code;
                }
            }
        }

        public Type GetResponseClass(byte responseType)
        {
            Type type;
            // TryGetValue leaves type null for an unknown code, and that null is returned as it
            // is.
            responseClasses.TryGetValue(responseType, out type);
            return type;
        }

        // -1 when the class is no response
        public int GetResponseCode(Type responseClass)
        {
            byte code;
            return responseCodes.TryGetValue(responseClass, out code) ? code : -1;
        }

        // null when no request goes out with this code
        public List<Type> GetRequestClasses(byte requestType)
        {
            List<Type> types;
            requestClasses.TryGetValue(requestType, out types);
            return types;
        }

        // the first code the class goes out with, -1 when none
        public int GetRequestCode(Type requestClass)
        {
            byte code;
            return requestCodes.TryGetValue(requestClass, out code) ? code : -1;
        }
    }
}
