namespace Simulation
{
    /// <summary>
    /// Reply of the friend list call: the res, msg and stat header that every reply type in this
    /// file carries, plus a list of players.
    /// </summary>
    public class SimJsonFriendList
    {
        /// <summary>
        /// Result code that GetResCode returns; it stays 0 when the res key fails Verify.
        /// </summary>
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Starts as an empty array rather than null, so callers and SerializeJsonData can iterate
        /// it even when the reply leaves the list out.
        /// </summary>
        public SimJsonPlayerData[] friendList = new SimJsonPlayerData[0];
    }

    /// <summary>
    /// Static converter in two layers: the string-level Deserialize and Serialize only wrap the
    /// SysJsonData-level methods, and other serializers that nest this type can call the
    /// SysJsonData-level methods directly.
    /// </summary>
    public class SimJsonFriendListSerializer
    {
        /// <summary>
        /// Parses the text into a SysJsonData tree, then lets DeserializeJsonData fill a
        /// SimJsonFriendList from that tree.
        /// </summary>
        public static SimJsonFriendList Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendList result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendList __data)
        {
            // The two true arguments to ToString are passed through unchanged by every Serialize
            // method in this file.
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Starts from a new SimJsonFriendList, so every field that fails its check keeps its
        /// default, and reads res, msg, stat and friendList in that order. One variable,
        /// fieldJsonData_, is reused for every key and passed by ref, so Verify may change which
        /// node it refers to before the value is read.
        /// </summary>
        public static SimJsonFriendList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendList result_ = new SimJsonFriendList();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            // res is checked with the fourth Verify argument true while msg and stat use false;
            // the same split is repeated in every reply type in this file.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendList.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // The long is narrowed to int, so a value outside the int range wraps instead of
                // failing.
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            // A msg that passes Verify replaces the empty default with the reply's string.
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendList.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            // stat is narrowed from long to int in the same way as res.
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendList.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            
            // Each list element is handed to SimJsonPlayerDataSerializer.DeserializeJsonData,
            // which builds one SimJsonPlayerData from it.
            fieldJsonData_ = __jsonData.Pickout("friendList");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendList.friendList", ref fieldJsonData_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
            {
                // The array is sized from the reply, so an empty JSON list gives a zero-length
                // array rather than keeping the default instance.
                result_.friendList = new SimJsonPlayerData[fieldJsonData_.Count];
                // Example: a JSON list of 3 entries gives an array of length 3, filled at indexes
                // 0, 1 and 2 in list order, so the array keeps the server's order.
                for (int i = 0; i < fieldJsonData_.Count; i++)
                { 
                    result_.friendList[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(fieldJsonData_[i]);
                }
            }
            // This runs only after every known key has been picked out above it, so any new field
            // needs its own Pickout placed before this call.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendList", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes res, msg, stat and friendList under the same key names that DeserializeJsonData
        /// picks out, into a new dictionary node.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendList __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            // With an empty friendList this loop body never runs, so the list is written empty.
            result_["friendList"] = DRAROTEC.SysJsonData.CreateList();
            // Each player goes through SimJsonPlayerDataSerializer.SerializeJsonData and is
            // appended in array order, so the JSON list keeps the order of friendList.
            foreach (SimJsonPlayerData v in __data.friendList)
            {
                result_["friendList"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(v));
            }
            return result_;
        }
    }


    public class SimSeqDummyServerFriendList : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendList request_;
        /// <summary>
        /// Receives the request that created it; cmdDummyServer passes itself as this argument.
        /// </summary>
        public SimSeqDummyServerFriendList(SimSeqHttpRequestFriendList request) { request_ = request; }

        /// <summary>
        /// Builds the default reply and hands it to Done as the server's result, with no waiting or
        /// field handling.
        /// </summary>
        protected override void cmdEntry()
        {
            SimJsonFriendList json_ = new SimJsonFriendList();

            Done(json_);
        }
    }

    /// <summary>
    /// Request for the friend list endpoint: it pairs the path, the form fields, the reply parsing
    /// and the result getters that the base class calls.
    /// </summary>
    public class SimSeqHttpRequestFriendList : SimSeqHttpRequestBase
    {
        private DRAROTEC.SysCommandRequest request_;

        public SimSeqHttpRequestFriendList() {}

        protected override string url
        {
            // Path only; the host comes from the base class.
            get { return "/socialsv/friend/FriendList.do"; }
        }

        /// <summary>
        /// Adds nothing, so this request goes out without any form fields of its own.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        /// <summary>
        /// Called with the reply text; it both returns the parsed object and stores it for the
        /// getters.
        /// </summary>
        protected override object Deserialize(string __jsonText)
        {
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // The client_wait value goes into a static on SimSeqHttpRequestManager shared by every
            // request, and is stored before the body is deserialized, so it takes effect even if
            // the deserialization below fails.
            var client_wait = json.Find("client_wait");
            if (client_wait != null)
            {
                // Only overwritten when the key is present; a reply without it leaves the previous
                // request's value in place.
                SimSeqHttpRequestManager.client_wait = client_wait.intValue;
            }

            // The result is kept in __jsonResult as well as returned so the getters below and
            // jsonResult can read it after the request finishes.
            __jsonResult = SimJsonFriendListSerializer.DeserializeJsonData(json);
            return __jsonResult;
        }

        private SimJsonFriendList __jsonResult;
        /// <summary>
        /// Null until Deserialize or phase 1 of cmdDummyServer has stored a result.
        /// </summary>
        public SimJsonFriendList jsonResult { get { return __jsonResult; } }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendList(this)));
                    ++phase;
                    break;
                case 1:
                    // The as cast yields null when the result is not a SimJsonFriendList, and then
                    // the getters below fall back to -1 and an empty message.
                    __jsonResult = lastRequest.result as SimJsonFriendList;
                    Done(__jsonResult);
                    break;
            }
        }

        /// <summary>
        /// Returns -1 while no reply has been stored, otherwise the reply's res.
        /// </summary>
        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.res;
        }

        /// <summary>
        /// Empty rather than null when no reply has been parsed, so callers can show it without a
        /// null check.
        /// </summary>
        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        /// <summary>
        /// -1 marks "no reply parsed yet", the same convention as GetResCode.
        /// </summary>
        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// Reply of the friend offer call: the shared header plus offer_result, which is read with the
    /// fourth Verify argument true like res.
    /// </summary>
    public class SimJsonFriendOffer
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Stays 0 when offer_result fails Verify, as there is no other default.
        /// </summary>
        public int offer_result;
    }

    /// <summary>
    /// Same two-layer shape as the friend list serializer, but with only scalar fields and no
    /// lists.
    /// </summary>
    public class SimJsonFriendOfferSerializer
    {
        public static SimJsonFriendOffer Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendOffer result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendOffer __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Reads res, msg, stat and offer_result in order, each narrowed from long to int when it
        /// passes Verify, then checks for leftover keys.
        /// </summary>
        public static SimJsonFriendOffer DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendOffer result_ = new SimJsonFriendOffer();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffer.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffer.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffer.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("offer_result");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffer.offer_result", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.offer_result = (int) fieldJsonData_.GetLong();
            }
            // Runs after offer_result has been picked out, so a new field needs its own Pickout
            // placed before this call.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendOffer", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes the four keys under the names DeserializeJsonData reads, so the object's values
        /// are all carried into the dictionary.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendOffer __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            result_["offer_result"] = __data.offer_result;
            return result_;
        }
    }


    public class SimSeqDummyServerFriendOffer : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendOffer request_;
        public SimSeqDummyServerFriendOffer(SimSeqHttpRequestFriendOffer request) { request_ = request; }

        protected override void cmdEntry()
        {
            SimJsonFriendOffer json_ = new SimJsonFriendOffer();

            Done(json_);
        }
    }

    /// <summary>
    /// Request for the friend offer endpoint with two optional int form fields, fid and isResult.
    /// </summary>
    public class SimSeqHttpRequestFriendOffer : SimSeqHttpRequestBase
    {
        private int __fid;
        /// <summary>
        /// The __set flag decides whether fid is sent: never assigned means no field, while
        /// assigning 0 still sends "0".
        /// </summary>
        private bool __fid__set;
        /// <summary>
        /// The getter returns the stored value even when the setter was never called, so it reads 0
        /// in that case while nothing is sent.
        /// </summary>
        public int fid
        {
            set { __fid = value; __fid__set = true; }
            get { return __fid; }
        }

        private int __isResult;
        /// <summary>
        /// Same rule as fid: isResult is sent only once its setter has been called.
        /// </summary>
        private bool __isResult__set;
        /// <summary>
        /// Works the same way as fid: the setter stores the value and marks it to be sent.
        /// </summary>
        public int isResult
        {
            set { __isResult = value; __isResult__set = true; }
            get { return __isResult; }
        }

        private DRAROTEC.SysCommandRequest request_;

        public SimSeqHttpRequestFriendOffer() {}

        protected override string url
        {
            // Path only; the host comes from the base class.
            get { return "/socialsv/friend/FriendOffer.do"; }
        }

        /// <summary>
        /// Adds each field only when its flag is set, with the int written as decimal digits; for
        /// example fid 1234 with isResult never set sends only fid as "1234".
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__fid__set)
            {
                httpRequest.AddField("fid", __fid.ToString());
            }
            if (__isResult__set)
            {
                httpRequest.AddField("isResult", __isResult.ToString());
            }
        }

        /// <summary>
        /// Same order as the friend list request: client_wait first, then the offer body.
        /// </summary>
        protected override object Deserialize(string __jsonText)
        {
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // The client_wait value goes into a shared static and is stored before deserializing,
            // so it sticks even if the body below fails to deserialize.
            var client_wait = json.Find("client_wait");
            if (client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = client_wait.intValue;
            }

            // DeserializeJsonData gets the same tree in which client_wait was looked up.
            __jsonResult = SimJsonFriendOfferSerializer.DeserializeJsonData(json);
            return __jsonResult;
        }

        private SimJsonFriendOffer __jsonResult;
        public SimJsonFriendOffer jsonResult { get { return __jsonResult; } }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendOffer(this)));
                    ++phase;
                    break;
                case 1:
                    // A result of another type becomes null here, which the getters report as -1
                    // and an empty message.
                    __jsonResult = lastRequest.result as SimJsonFriendOffer;
                    Done(__jsonResult);
                    break;
            }
        }

        /// <summary>
        /// Returns -1 while no reply has been stored, otherwise the reply's res.
        /// </summary>
        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.res;
        }

        /// <summary>
        /// Empty while no reply has been stored, otherwise the reply's msg.
        /// </summary>
        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// Reply of the offered call: the shared header plus two player lists, offerList and
    /// friendList.
    /// </summary>
    public class SimJsonFriendOffered
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Both lists start empty rather than null, so they can be iterated when the reply leaves
        /// them out.
        /// </summary>
        public SimJsonPlayerData[] offerList = new SimJsonPlayerData[0];
        public SimJsonPlayerData[] friendList = new SimJsonPlayerData[0];
    }

    public class SimJsonFriendOfferedSerializer
    {
        public static SimJsonFriendOffered Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendOffered result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendOffered __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Reads offerList before friendList; each list is replaced only when its own key verifies
        /// as a List, so one list can be filled while the other keeps its empty default.
        /// </summary>
        public static SimJsonFriendOffered DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendOffered result_ = new SimJsonFriendOffered();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffered.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffered.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffered.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("offerList");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffered.offerList", ref fieldJsonData_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
            {
                // Example: a reply with 2 offerList entries and no friendList gives an offerList
                // of length 2 and leaves friendList as the empty array.
                result_.offerList = new SimJsonPlayerData[fieldJsonData_.Count];
                for (int i = 0; i < fieldJsonData_.Count; i++)
                { 
                    result_.offerList[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(fieldJsonData_[i]);
                }
            }
            
            fieldJsonData_ = __jsonData.Pickout("friendList");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendOffered.friendList", ref fieldJsonData_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
            {
                result_.friendList = new SimJsonPlayerData[fieldJsonData_.Count];
                for (int i = 0; i < fieldJsonData_.Count; i++)
                { 
                    result_.friendList[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(fieldJsonData_[i]);
                }
            }
            // This runs only after both lists have been picked out, so any new field needs its own
            // Pickout placed before this call.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendOffered", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes the header keys, then offerList, then friendList, each as a new JSON list.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendOffered __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            // With an empty offerList this loop body never runs, so the list is written empty.
            result_["offerList"] = DRAROTEC.SysJsonData.CreateList();
            foreach (SimJsonPlayerData v in __data.offerList)
            {
                result_["offerList"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(v));
            }
            // friendList is built the same way as offerList, one serialized player per array entry
            // in order.
            result_["friendList"] = DRAROTEC.SysJsonData.CreateList();
            foreach (SimJsonPlayerData v in __data.friendList)
            {
                result_["friendList"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(v));
            }
            return result_;
        }
    }


    public class SimSeqDummyServerFriendOffered : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendOffered request_;
        public SimSeqDummyServerFriendOffered(SimSeqHttpRequestFriendOffered request) { request_ = request; }

        protected override void cmdEntry()
        {
            SimJsonFriendOffered json_ = new SimJsonFriendOffered();

            Done(json_);
        }
    }

    /// <summary>
    /// Request for the offered endpoint; it sends no form fields.
    /// </summary>
    public class SimSeqHttpRequestFriendOffered : SimSeqHttpRequestBase
    {
        private DRAROTEC.SysCommandRequest request_;

        public SimSeqHttpRequestFriendOffered() {}

        protected override string url
        {
            get { return "/socialsv/friend/FriendOffered.do"; }
        }

        /// <summary>
        /// Adds nothing, so the request carries no fields of its own.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        /// <summary>
        /// Stores client_wait first, then parses the offered body and keeps it for the getters.
        /// </summary>
        protected override object Deserialize(string __jsonText)
        {
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // The client_wait value goes into a shared static and is stored before deserializing,
            // so it sticks even if the body below fails to deserialize.
            var client_wait = json.Find("client_wait");
            if (client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = client_wait.intValue;
            }

            __jsonResult = SimJsonFriendOfferedSerializer.DeserializeJsonData(json);
            return __jsonResult;
        }

        private SimJsonFriendOffered __jsonResult;
        public SimJsonFriendOffered jsonResult { get { return __jsonResult; } }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendOffered(this)));
                    ++phase;
                    break;
                case 1:
                    __jsonResult = lastRequest.result as SimJsonFriendOffered;
                    Done(__jsonResult);
                    break;
            }
        }

        /// <summary>
        /// Returns -1 while no reply has been stored, otherwise the reply's res.
        /// </summary>
        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// One entry of a friend ranking: both fields are required by the deserializer below.
    /// </summary>
    public class SimJsonFriendRankingRankData
    {
        /// <summary>
        /// Both are narrowed to int from the long values in the JSON, and each stays 0 when its key
        /// fails Verify.
        /// </summary>
        public int userId;
        public int rank;
    }

    /// <summary>
    /// Converts one ranking entry; unlike the reply types it has no res, msg or stat header.
    /// </summary>
    public class SimJsonFriendRankingRankDataSerializer
    {
        public static SimJsonFriendRankingRankData Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendRankingRankData result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendRankingRankData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Both keys pass a flag of true to Verify and no other keys are read, so leftover keys are
        /// left to VerifyEmptyObject.
        /// </summary>
        public static SimJsonFriendRankingRankData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            // A new entry gives the defaults 0 and 0 for any key that fails its check.
            SimJsonFriendRankingRankData result_ = new SimJsonFriendRankingRankData();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("userId");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRankingRankData.userId", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // The long is narrowed to int, so a userId outside the int range wraps instead of
                // failing.
                result_.userId = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("rank");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRankingRankData.rank", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.rank = (int) fieldJsonData_.GetLong();
            }
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendRankingRankData", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes only userId and rank, under the same names DeserializeJsonData reads.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendRankingRankData __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["userId"] = __data.userId;
            result_["rank"] = __data.rank;
            return result_;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// Reply of the remove call: only the shared res, msg and stat header.
    /// </summary>
    public class SimJsonFriendRemove
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
    }

    public class SimJsonFriendRemoveSerializer
    {
        public static SimJsonFriendRemove Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendRemove result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendRemove __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Reads the three header keys in order and then checks for leftover keys, so any extra key
        /// in the reply is reported by VerifyEmptyObject.
        /// </summary>
        public static SimJsonFriendRemove DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendRemove result_ = new SimJsonFriendRemove();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRemove.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRemove.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRemove.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendRemove", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes the three header keys under the names DeserializeJsonData reads.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendRemove __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            return result_;
        }
    }


    public class SimSeqDummyServerFriendRemove : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendRemove request_;
        public SimSeqDummyServerFriendRemove(SimSeqHttpRequestFriendRemove request) { request_ = request; }

        protected override void cmdEntry()
        {
            SimJsonFriendRemove json_ = new SimJsonFriendRemove();

            Done(json_);
        }
    }

    /// <summary>
    /// Request for the remove endpoint with one optional int form field, fid.
    /// </summary>
    public class SimSeqHttpRequestFriendRemove : SimSeqHttpRequestBase
    {
        private int __fid;
        /// <summary>
        /// The __set flag decides whether fid is sent: never assigned means no field, while
        /// assigning 0 still sends "0".
        /// </summary>
        private bool __fid__set;
        public int fid
        {
            set { __fid = value; __fid__set = true; }
            get { return __fid; }
        }

        private DRAROTEC.SysCommandRequest request_;

        public SimSeqHttpRequestFriendRemove() {}

        protected override string url
        {
            // Path only; the host comes from the base class.
            get { return "/socialsv/friend/FriendRemove.do"; }
        }

        /// <summary>
        /// Adds fid as decimal digits only when its setter was called; otherwise the request
        /// carries no fields.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__fid__set)
            {
                httpRequest.AddField("fid", __fid.ToString());
            }
        }

        /// <summary>
        /// Stores client_wait first, then parses the remove body and keeps it for the getters.
        /// </summary>
        protected override object Deserialize(string __jsonText)
        {
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // The client_wait value goes into a shared static and is stored before deserializing,
            // so it sticks even if the body below fails to deserialize.
            var client_wait = json.Find("client_wait");
            if (client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = client_wait.intValue;
            }

            __jsonResult = SimJsonFriendRemoveSerializer.DeserializeJsonData(json);
            return __jsonResult;
        }

        private SimJsonFriendRemove __jsonResult;
        public SimJsonFriendRemove jsonResult { get { return __jsonResult; } }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendRemove(this)));
                    ++phase;
                    break;
                case 1:
                    __jsonResult = lastRequest.result as SimJsonFriendRemove;
                    Done(__jsonResult);
                    break;
            }
        }

        /// <summary>
        /// Returns -1 while no reply has been stored, otherwise the reply's res.
        /// </summary>
        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// Reply of the friend room call: the shared header plus a room array of SimJsonQuestRoomData
    /// and a float wait.
    /// </summary>
    public class SimJsonFriendRoom
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Starts empty, so the array can be iterated even when the room key fails Verify.
        /// </summary>
        public SimJsonQuestRoomData[] room = new SimJsonQuestRoomData[0];
        public float wait;
    }

    public class SimJsonFriendRoomSerializer
    {
        public static SimJsonFriendRoom Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendRoom result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendRoom __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Reads res, msg, stat, room and wait in that order, then checks for leftover keys.
        /// </summary>
        public static SimJsonFriendRoom DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendRoom result_ = new SimJsonFriendRoom();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRoom.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRoom.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRoom.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("room");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRoom.room", ref fieldJsonData_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
            {
                // Sized from the reply's list count, with each element built by
                // SimJsonQuestRoomDataSerializer.DeserializeJsonData in list order.
                result_.room = new SimJsonQuestRoomData[fieldJsonData_.Count];
                for (int i = 0; i < fieldJsonData_.Count; i++)
                { 
                    result_.room[i] = SimJsonQuestRoomDataSerializer.DeserializeJsonData(fieldJsonData_[i]);
                }
            }
            
            fieldJsonData_ = __jsonData.Pickout("wait");
            // wait is the one field read as a Double and narrowed to float, so precision past
            // float is lost; with a flag of true like res and room, unlike msg and stat.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendRoom.wait", ref fieldJsonData_, DRAROTEC.SysJsonType.Double, true, double.MinValue, double.MaxValue, null))
            {
                result_.wait = (float) fieldJsonData_.GetDouble();
            }
            // This runs only after every known key has been picked out above it, so any new field
            // needs its own Pickout placed before this call.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendRoom", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes the header keys, then the room entries, then wait.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendRoom __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            // With an empty room array this loop body never runs, so nothing is written through
            // result_["room"].
            foreach (SimJsonQuestRoomData v in __data.room)
            {
                result_["room"].Add(SimJsonQuestRoomDataSerializer.Serialize(v));
            }
            // Widening float to double keeps the value exactly, so wait is written with the same
            // value it holds.
            result_["wait"] = (double) __data.wait;
            return result_;
        }
    }


    public class SimSeqDummyServerFriendRoom : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendRoom request_;
        public SimSeqDummyServerFriendRoom(SimSeqHttpRequestFriendRoom request) { request_ = request; }

        protected override void cmdEntry()
        {
            // Only wait is set; every other field keeps its default from the class.
            SimJsonFriendRoom json_ = new SimJsonFriendRoom(){wait=10};

            Done(json_);
        }
    }

    /// <summary>
    /// Request for the friend room endpoint with two optional float form fields, pos_x and pos_y.
    /// </summary>
    public class SimSeqHttpRequestFriendRoom : SimSeqHttpRequestBase
    {
        private float __pos_x;
        /// <summary>
        /// The __set flag decides whether pos_x is sent at all: never assigned means no field,
        /// while an explicit 0 is still sent as "0".
        /// </summary>
        private bool __pos_x__set;
        public float pos_x
        {
            set { __pos_x = value; __pos_x__set = true; }
            get { return __pos_x; }
        }

        private float __pos_y;
        /// <summary>
        /// Follows the same rule as pos_x: pos_y is sent only after its setter has been called.
        /// </summary>
        private bool __pos_y__set;
        public float pos_y
        {
            set { __pos_y = value; __pos_y__set = true; }
            get { return __pos_y; }
        }

        private DRAROTEC.SysCommandRequest request_;

        public SimSeqHttpRequestFriendRoom() {}

        protected override string url
        {
            // Unlike the friend calls, this path sits under game/home rather than friend.
            get { return "/socialsv/game/home/FriendRoom.do"; }
        }

        /// <summary>
        /// Adds pos_x and then pos_y, each only when its flag is set; for example, setting only
        /// pos_y to 2 sends only pos_y as "2".
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__pos_x__set)
            {
                // float.ToString() follows the current culture, so 1.5 can be sent as "1,5" on a
                // device whose culture uses a comma as the decimal separator.
                httpRequest.AddField("pos_x", __pos_x.ToString());
            }
            if (__pos_y__set)
            {
                // pos_y is written with the same float formatting as pos_x.
                httpRequest.AddField("pos_y", __pos_y.ToString());
            }
        }

        /// <summary>
        /// Stores client_wait first, then parses the friend room body and keeps it for the getters.
        /// </summary>
        protected override object Deserialize(string __jsonText)
        {
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // The client_wait value goes into a shared static and is stored before deserializing,
            // so it sticks even if the body below fails to deserialize.
            var client_wait = json.Find("client_wait");
            if (client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = client_wait.intValue;
            }

            __jsonResult = SimJsonFriendRoomSerializer.DeserializeJsonData(json);
            return __jsonResult;
        }

        private SimJsonFriendRoom __jsonResult;
        public SimJsonFriendRoom jsonResult { get { return __jsonResult; } }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendRoom(this)));
                    ++phase;
                    break;
                case 1:
                    // A result of another type becomes null here, which the getters report as -1
                    // and an empty message.
                    __jsonResult = lastRequest.result as SimJsonFriendRoom;
                    Done(__jsonResult);
                    break;
            }
        }

        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        /// <summary>
        /// Returns -1 while no reply has been stored, otherwise the reply's stat.
        /// </summary>
        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}


namespace Simulation
{
    /// <summary>
    /// Reply of the search call: the shared header plus a single player.
    /// </summary>
    public class SimJsonFriendSearch
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Starts as an empty object so Serialize never sees a null player when the reply has none.
        /// </summary>
        public SimJsonPlayerData player = new SimJsonPlayerData();
    }

    public class SimJsonFriendSearchSerializer
    {
        public static SimJsonFriendSearch Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonFriendSearch result_ = DeserializeJsonData(jsonData_);
            return result_;
        }

        public static string Serialize(SimJsonFriendSearch __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Reads res, msg, stat and player in that order, then checks for leftover keys.
        /// </summary>
        public static SimJsonFriendSearch DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            SimJsonFriendSearch result_ = new SimJsonFriendSearch();
            DRAROTEC.SysJsonData fieldJsonData_;
            
            fieldJsonData_ = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendSearch.res", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                result_.res = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendSearch.msg", ref fieldJsonData_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                result_.msg = fieldJsonData_.GetString();
            }
            
            fieldJsonData_ = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendSearch.stat", ref fieldJsonData_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                result_.stat = (int) fieldJsonData_.GetLong();
            }
            
            fieldJsonData_ = __jsonData.Pickout("player");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonFriendSearch.player", ref fieldJsonData_, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
            {
                // The player object is only replaced when the key verifies as a Dictionary;
                // otherwise the default empty player stays.
                result_.player = SimJsonPlayerDataSerializer.DeserializeJsonData(fieldJsonData_);
            }
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonFriendSearch", __jsonData);
            return result_;
        }

        /// <summary>
        /// Writes the header keys and then the player under the key player.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonFriendSearch __data)
        {
            DRAROTEC.SysJsonData result_ = DRAROTEC.SysJsonData.CreateDictionary();
            result_["res"] = __data.res;
            result_["msg"] = __data.msg;
            result_["stat"] = __data.stat;
            result_["player"] = SimJsonPlayerDataSerializer.Serialize(__data.player);
            return result_;
        }
    }


    public class SimSeqDummyServerFriendSearch : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestFriendSearch request_;
        public SimSeqDummyServerFriendSearch(SimSeqHttpRequestFriendSearch request) { request_ = request; }

        protected override void cmdEntry()
        {
            // Only the class defaults are used, so the player here is the one created by the field
            // initializer.
            SimJsonFriendSearch json_ = new SimJsonFriendSearch();

            Done(json_);
        }
    }
}
