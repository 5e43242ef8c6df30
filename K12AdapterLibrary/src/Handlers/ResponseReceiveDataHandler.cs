/*
 * Takes parsed device messages and sends each one, by its command byte, to a handler for that
 * kind. The handlers update the shared static caches (DeviceInfo, QuestionCache) and the
 * per-device sessions from K12AnwerAdapterSessionFactory, send replies through K12DeviceManager,
 * and publish results and logs on EventBusManager. Answer handlers need a session for the device
 * and a non-null QuestionCache.CurrentQuestion, and they silently drop the message otherwise.
 * Multi-page answers build up in session.MapAnswer until every page has arrived. Then one
 * ReceiveAnswerEventData is published, and session.IsAnswer blocks any later publish for that
 * session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;

namespace K12AdapterLibrary.Handlers
{
    public class ResponseReceiveDataHandler
    {
        /// <summary>
        /// Single entry point: each message is logged and dispatched, and any exception a handler
        /// throws is published as a LogEventData instead of reaching the caller.
        /// </summary>
        public void Entry(BaseModel model)
        {
            // 38 is 0x26, the heartbeat command, so heartbeats are the only messages left out of
            // the debug log.
            if (model.Cmd != 38)
            {
                LogDebug(model.MacAddress, $"---收到答题器发送的信息:Cmd:{model.Cmd}");
            }

            try

            {
                // Commands not listed are ignored. Each handler gets the model through an as-cast,
                // so a model of an unexpected runtime type arrives as null.
                switch (model.Cmd)
                {
                    case 0x22:
                        Receive_CNSG(model as CNSGModel);
                        break;
                    case 0x0E:
                        Receive_SDBI(model as SDBIModel);
                        break;
                    case 0x26:
                        HeartBeat(model);
                        break;
                    case 0x30:
                        Receive_DVOL(model as DVOLModel);
                        break;
                    case 0x03:
                        Receive_SDWK(model as SDWKModel);
                        break;
                    case 0x06:
                        Receive_SDGD(model as SDGDModel);
                        break;
                    case 0x08:
                        Receive_SDCM(model as SDCMModel);
                        break;
                    case 0x0A:
                        Receive_SDEX(model as SDEXModel);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                EventBusManager.Instance.Publish(new LogEventData(ex));
            }
        }

        /// <summary>
        /// Handles a sign-in: it debounces repeats, refreshes the session's binding state and
        /// display name, and always sends a reply built by Bulid_CMD_CSRS.
        /// </summary>
        void Receive_CNSG(CNSGModel model)
        {
            // The session is registered here under the MAC address, but it is looked up below by
            // model.DeviceSN.
            K12AnwerAdapterSessionFactory.AddSession(model.MacAddress);

            bool isActiveStudent = false;

            var deviceSN = model.DeviceSN.ToLower();
            var studentNum = model.StudentNum;

            BulidCmdStatus status;

            // Result code for the reply: 0 when a session was found, 1 when none was.
            int re = 0;

            var session = K12AnwerAdapterSessionFactory.GetSession(model.DeviceSN);

            if (session != null)
            {
                if (session.SignTime != null)
                {
                    // A sign-in within 1000 ms of the last one is dropped without a reply. For
                    // example, a last sign-in at t and a new one at t+0.5s returns here.
                    if (session.SignTime.Value.AddMilliseconds(1000).CompareTo(System.DateTime.Now) > 0)
                        return;
                }

                // The session counts as bound only when the message carries a non-empty student
                // number equal to session.sNumber and the session was already bound. A session
                // that is once unbound stays unbound through this branch.
                if (string.IsNullOrEmpty(studentNum) || !session.sNumber.Equals(studentNum) || !session.IsBind)
                {

                    //学生与学号不绑定 
                    session.IsBind = false;

                    // The stored name is shortened to its first 4 characters in the session
                    // itself, so a 6-character name is cut down permanently.
                    if (session.name.Length > 4)
                    {
                        session.name = session.name.Substring(0, 4);
                    }

                    var content = Common.GetConvertFontName(session.name, false);

                    // NameAry is rebuilt from scratch with one single-character string per
                    // character of the converted name.
                    session.NameAry.Clear();

                    for (int j = 0; j < content.Length; j++)
                    {
                        session.NameAry.Add(content.Substring(j, 1));
                    }
                }
                else
                {
                    session.IsBind = true;
                }

                // Marks the student active only on a first sign-in or after a gap of more than 2
                // seconds. A repeat at t+1.5s passes the 1 s check above but gets isActiveStudent
                // false.
                if (session.SignTime == null || session.SignTime.Value.AddSeconds(2).CompareTo(System.DateTime.Now) < 0)
                {
                    isActiveStudent = true;
                }

                // Updated after both checks, so each window is measured from the previous sign-in.
                session.SignTime = System.DateTime.Now;
            }
            else
            {
                re = 1;
            }

            // The reply takes the base station's values from DeviceInfo, which Receive_SDBI fills;
            // before that they are still their defaults. A reply is sent even when no session
            // exists.
            var cmd = BulidCommond.Bulid_CMD_CSRS(out status, model.MacAddress, DataCache.DeviceInfo.MacAddress, DataCache.DeviceInfo.BaseName, DataCache.DeviceInfo.Channel, re);

            K12DeviceManager.Instance.Send(status, cmd, isActiveStudent);
        }

        /// <summary>
        /// Caches the base station's identity and channel, and marks the device connected.
        /// </summary>
        void Receive_SDBI(SDBIModel model)
        {
            bool oldStatus = DataCache.DeviceInfo.IsConnect;
            DataCache.DeviceInfo.IsConnect = true;
            DataCache.DeviceInfo.BaseSN = model.BaseSN;
            DataCache.DeviceInfo.MacAddress = model.MacAddress;
            DataCache.DeviceInfo.BaseName = model.BaseName;
            DataCache.DeviceInfo.Channel = model.Channel;

            // DeviceChangedEventData is published only on the change from disconnected to
            // connected, not on every repeat of this message.
            if (oldStatus == false)
            {
                EventBusManager.Instance.Publish(new DeviceChangedEventData(DataCache.DeviceInfo.IsConnect));
            }
        }

        /// <summary>
        /// Asks K12DeviceManager to resend to this MAC address, then makes sure a session exists
        /// for it.
        /// </summary>
        void Receive_DVOL(DVOLModel model)
        {
            K12DeviceManager.Instance.RepeateSend(model.MacAddress);

            K12AnwerAdapterSessionFactory.AddSession(model.MacAddress);
        }

        void HeartBeat(BaseModel model)
        {
            K12AnwerAdapterSessionFactory.UpdateHeartBeatTime(model.MacAddress);
        }

        /// <summary>
        /// Homework submission. Pages are collected per session, and the whole work is published
        /// once every page has arrived.
        /// </summary>
        void Receive_SDWK(SDWKModel model)
        {
            LogDebug(model.MacAddress, "作业模式-答题器发送作业");

            var kid = model.WorkName;
            var workCount = model.WorkCount;
            var allPage = model.AllPage;
            var page = model.Page;

            var session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if (session == null)
                return;
            if (QuestionCache.CurrentQuestion == null)
                return;
            QuestionInfo question = QuestionCache.CurrentQuestion;

            // Pages for a work name other than the current question's WorkName are ignored.
            if (question == null || question.WorkName != kid)
                return;
            var quests = question.QuestionList;

            // The lock serialises page inserts for one session. A page already present, for
            // example a retransmission, is not decoded again.
            lock (session._answerLock)
            {
                if (!session.MapAnswer.Keys.Contains(page))
                {
                    var results = model.Result.ToArray();
                    // Each page covers 36 questions, so page 2 with 10 results decodes against the
                    // nType of questions 72 to 81.
                    var arrayType = quests.Skip(page * 36).Take(model.Result.Count).Select(p => p.nType).ToArray();

                    var answers = AnalyzeCommond.AnalyzeAnswer(results, arrayType);

                    session.MapAnswer.Add(page, answers);
                }
            }

            // Once submitted, later pages are still stored above but are only logged, not
            // published again.
            if (session.IsAnswer)
            {
                EventBusManager.Instance.Publish(new LogEventData(LogEventData.LogType.Debug, "学生" + session.name + "已提交"));
                return;
            }

            // Completion is judged by the number of distinct pages received, so the page numbers
            // themselves need not run from 0.
            if (session.MapAnswer.Count == allPage)
            {
                List<Answer> listAnswers = new List<Answer>();

                // j runs across all pages in ascending page order and indexes QuestionList
                // directly. This assumes the decoded answers line up one-for-one with the
                // questions from index 0.
                var j = 0;
                foreach (var key in session.MapAnswer.Keys.OrderBy(p => p))
                {
                    var values = session.MapAnswer[key];
                    foreach (var value in values)
                    {
                        var temp = new Answer();
                        temp.answer = value;
                        temp.type = quests[j].type;
                        temp.uuid = quests[j].uuid;
                        // For a question of type 2 whose nType is not 2, the answer A becomes Y, B
                        // becomes N, and anything else becomes empty.
                        if (quests[j].type == 2 && quests[j].nType != 2)
                        {
                            if (value.Equals("A"))
                            {
                                temp.answer = "Y";
                            }
                            else if (value.Equals("B"))
                            {
                                temp.answer = "N";
                            }
                            else
                            {
                                temp.answer = string.Empty;
                            }
                        }
                        // The number is "bnum.snum" when bnum is positive, else just snum. For
                        // example, bnum 3 and snum 2 give "3.2", while bnum 0 and snum 5 give "5".
                        temp.number = quests[j].bnum > 0 ? quests[j].bnum + "." + quests[j].snum.ToString() : quests[j].snum.ToString();
                        listAnswers.Add(temp);

                        j++;
                    }
                }

                var receiveAnswer = new ReceiveAnswer();
                receiveAnswer.cmd = 2;
                receiveAnswer.sNumber = session.sNumber.ToString();
                receiveAnswer.name = model.WorkName;
                receiveAnswer.answers = listAnswers.ToArray();
                receiveAnswer.kid = session.kid;

                // Set before publishing, so a page arriving later takes the already-submitted
                // branch.
                session.IsAnswer = true;

                EventBusManager.Instance.Publish(new ReceiveAnswerEventData(session.macAddress, receiveAnswer));
            }
        }

        /// <summary>
        /// Mutual-grading result. It pages like homework but uses a different page layout, and it
        /// also records the number of the student being graded.
        /// </summary>
        void Receive_SDGD(SDGDModel model)
        {
            LogDebug(model.MacAddress, "互批模式-答题器发互批结果");

            var kid = model.WorkName;
            var workCount = model.WorkCount;
            var allPage = model.AllPage;
            var page = model.Page;

            var session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if (session == null)
                return;
            if (QuestionCache.CurrentQuestion == null)
                return;
            QuestionInfo question = QuestionCache.CurrentQuestion;

            if (question == null || question.WorkName != kid)
                return;

            var quests = question.QuestionList;

            // Only page 0 sets oNumber. It pads the message's student number to two digits ("7"
            // becomes "07") or falls back to the device's own sNumber. A repeated page 0 sets it
            // again, because this runs before the duplicate check.
            if (page == 0)
            {
                if (string.IsNullOrEmpty(model.StudentNum))
                {
                    session.oNumber = session.sNumber;
                }
                else
                {
                    session.oNumber = model.StudentNum.PadLeft(2, '0');
                }
            }


            lock (session._answerLock)
            {
                if (!session.MapAnswer.Keys.Contains(page))
                {
                    var startIndex = 0;
                    if (page > 0)
                    {
                        // Page 0 holds 30 questions and each later page holds 36, so page 1 starts
                        // at index 30 and page 2 at index 66.
                        startIndex = 30 + (page - 1) * 36;
                    }
                    var arrayType = quests.Skip(startIndex).Take(model.Result.Count).Select(p => p.nType).ToArray();
                    var answers = AnalyzeCommond.AnalyzeAnswer(model.Result.ToArray(), arrayType);
                    session.MapAnswer.Add(page, answers);
                }
            }

            if (session.IsAnswer)
            {
                EventBusManager.Instance.Publish(new LogEventData(LogEventData.LogType.Debug, "学生" + session.name + "已提交"));
                return;
            }

            if (session.MapAnswer.Count == allPage)
            {
                List<Answer> listAnswers = new List<Answer>();

                var j = 0;
                foreach (var page0 in session.MapAnswer.Keys.OrderBy(p => p))
                {
                    var values = session.MapAnswer[page0];
                    foreach (var value in values)
                    {
                        var temp = new Answer();
                        temp.answer = value;
                        temp.type = quests[j].type;
                        temp.uuid = quests[j].uuid;
                        // The same A/B to Y/N mapping as homework, applied both to type 2 whose
                        // nType is not 2 and to type 3 whose nType is not 3.
                        if (quests[j].type == 2 && quests[j].nType != 2)
                        {
                            if (value.Equals("A"))
                            {
                                temp.answer = "Y";
                            }
                            else if (value.Equals("B"))
                            {
                                temp.answer = "N";
                            }
                            else
                            {
                                temp.answer = string.Empty;
                            }
                        }
                        else if (quests[j].type == 3 && quests[j].nType != 3)
                        {
                            if (value.Equals("A"))
                            {
                                temp.answer = "Y";
                            }
                            else if (value.Equals("B"))
                            {
                                temp.answer = "N";
                            }
                            else
                            {
                                temp.answer = string.Empty;
                            }
                        }
                        temp.number = quests[j].bnum > 0 ? quests[j].bnum + "." + quests[j].snum.ToString() : quests[j].snum.ToString();
                        listAnswers.Add(temp);

                        j++;
                    }
                }

                var receiveAnswer = new ReceiveAnswer();
                // The command value 3 and the filled oNumber tell this result apart from homework
                // (2), which leaves oNumber unset.
                receiveAnswer.cmd = 3;
                receiveAnswer.sNumber = session.sNumber.ToString();
                receiveAnswer.name = model.WorkName;
                receiveAnswer.oNumber = session.oNumber;
                receiveAnswer.answers = listAnswers.ToArray();
                receiveAnswer.kid = session.kid;

                session.IsAnswer = true;

                EventBusManager.Instance.Publish(new ReceiveAnswerEventData(session.macAddress, receiveAnswer));
            }
        }

        /// <summary>
        /// Review result: builds a single answer for the first question of the current set, using
        /// the message's student number as oNumber.
        /// </summary>
        void Receive_SDCM(SDCMModel model)
        {
            LogDebug(model.MacAddress, "讲评模式-答题器发讲题结果");

            var session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if (session == null)
                return;

            if (QuestionCache.CurrentQuestion == null)
                return;
            var quests = QuestionCache.CurrentQuestion.QuestionList;

            var receiveAnswer = new ReceiveAnswer();
            receiveAnswer.cmd = 1;
            receiveAnswer.sNumber = session.sNumber.ToString();
            receiveAnswer.oNumber = model.StudentNum;

            // First throws on an empty QuestionList, and Entry catches and logs it.
            var question = quests.First();
            // The answer is decoded from the fixed byte 0x01 with the question's nType, not from
            // any result field of the message.
            var answer = new Answer() { answer = AnalyzeCommond.AnalyzeAnswer(0x01, question.nType), number = question.bnum > 0 ? question.bnum + "." + question.snum.ToString() : question.snum.ToString() };
            answer.uuid = question.uuid;

            receiveAnswer.kid = session.kid;
            receiveAnswer.answers = new Answer[] { answer };

            // Published at most once per session, because IsAnswer blocks any later message.
            if (!session.IsAnswer)
            {
                session.IsAnswer = true;
                EventBusManager.Instance.Publish(new ReceiveAnswerEventData(session.macAddress, receiveAnswer));
            }
        }

        /// <summary>
        /// Answer-mode result: decodes the message's result for the first question of the current
        /// set and publishes it once per session.
        /// </summary>
        void Receive_SDEX(SDEXModel model)
        {
            LogDebug(model.MacAddress, "答题模式-答题器发送答题结果");

            var session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if (session == null)
                return;

            if (QuestionCache.CurrentQuestion == null)
                return;
            var quests = QuestionCache.CurrentQuestion.QuestionList;

            var receiveAnswer = new ReceiveAnswer();
            receiveAnswer.cmd = 0;
            receiveAnswer.sNumber = session.sNumber.ToString();

            var question = quests.First();
            // Unlike the review handler, this decodes with question.type rather than nType and
            // also fills the answer's type.
            var answer = new Answer() { answer = AnalyzeCommond.AnalyzeAnswer(model.Result, question.type), type = question.type, number = question.bnum > 0 ? question.bnum + "." + question.snum.ToString() : question.snum.ToString() };
            answer.uuid = question.uuid;

            receiveAnswer.kid = session.kid;
            receiveAnswer.answers = new Answer[] { answer };

            if (!session.IsAnswer)
            {
                session.IsAnswer = true;
                EventBusManager.Instance.Publish(new ReceiveAnswerEventData(session.macAddress, receiveAnswer));
            }
        }

        /// <summary>
        /// Publishes a debug log line tagged with the sender's address, and uses a fixed
        /// placeholder when the address is null.
        /// </summary>
        void LogDebug(byte[] address, string content)
        {
            string macAddress = "空地址";
            if (address != null)
            {
                // The MAC bytes are decoded as UTF-8 text instead of being formatted as hex.
                macAddress = Encoding.UTF8.GetString(address);
            }
            EventBusManager.Instance.Publish(new LogEventData(LogEventData.LogType.Debug, "地址:" + macAddress + ",content:" + content));
        }
    }
}
