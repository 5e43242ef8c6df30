// Stand-in school cloud: a small HTTP server on 127.0.0.1 that replaces the school cloud platform
// (region list, gateway, file host, version record) and the licence server the teacher program talks
// to. The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so requests arrive
// in proxy form (absolute URL in the request line) and are dispatched on host, path and, for the
// gateway, on the k12url header. Accounts, schools, classes, students, the version record and the
// file host's content (and a class record kept without statistics) come from SchoolCloud.json beside
// it (the version record is read again on each request, so a raised version shows without a restart);
// exercises and class records added through the gateway are kept in memory. Sign-in accepts any
// password of a known account (the password
// arrives RSA-encrypted with a public key only). Activation and whitelist always refuse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SchoolCloud
{
    public class SchoolCloudServer
    {
        private readonly object _lock = new object();
        private readonly JObject _data;
        private readonly string _dataFile;
        private readonly Uri _fileHost;
        private readonly List<JObject> _exercises;
        private readonly List<JObject> _records;
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, JObject> _userTokens = new Dictionary<string, JObject>();
        private readonly Dictionary<string, Tuple<string, JToken>> _schoolTokens = new Dictionary<string, Tuple<string, JToken>>();
        private int _nextId = 5000;
        private TcpListener _listener;

        public SchoolCloudServer()
        {
            var folder = Path.GetDirectoryName(typeof(SchoolCloudServer).Assembly.Location);
            _dataFile = Path.Combine(folder, "SchoolCloud.json");
            _data = JObject.Parse(File.ReadAllText(_dataFile));
            _fileHost = new Uri((string)_data["fileHost"]);
            foreach (var file in (JObject)_data["files"])
            {
                _files[file.Key] = Convert.FromBase64String((string)file.Value);
            }
            _exercises = _data["exercises"].Cast<JObject>().ToList();
            _records = _data["records"].Cast<JObject>().ToList();
            foreach (var exercise in _exercises)
            {
                StoreContent(exercise, (JObject)exercise["content"]);
            }
        }

        /// <summary>
        /// Serves on 127.0.0.1:port (0 picks a free port) in the background; returns the bound port.
        /// </summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var head = ReadHead(stream);
                    var lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    var requestLine = lines[0].Split(' ');
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var line in lines.Skip(1).Where(l => l.Contains(":")))
                    {
                        headers[line.Substring(0, line.IndexOf(':')).Trim()] = line.Substring(line.IndexOf(':') + 1).Trim();
                    }
                    var body = new byte[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
                    for (var read = 0; read < body.Length;)
                    {
                        read += stream.Read(body, read, body.Length - read);
                    }
                    var target = requestLine[1];
                    var url = target.StartsWith("/") ? new Uri("http://" + headers["Host"] + target) : new Uri(target);
                    string contentType;
                    var reply = Handle(url, headers, Encoding.UTF8.GetString(body), out contentType);
                    var status = reply == null ? "404 Not Found" : "200 OK";
                    reply = reply ?? Encoding.UTF8.GetBytes("not found");
                    var header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    stream.Write(reply, 0, reply.Length);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private static string ReadHead(NetworkStream stream)
        {
            var head = new List<byte>();
            while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    throw new IOException("connection closed");
                }
                head.Add((byte)b);
            }
            return Encoding.ASCII.GetString(head.ToArray());
        }

        private byte[] Handle(Uri url, Dictionary<string, string> headers, string body, out string contentType)
        {
            contentType = "application/json; charset=utf-8";
            JObject reply;
            lock (_lock)
            {
                if (headers.ContainsKey("k12url"))
                {
                    var form = Parse(url.Query.TrimStart('?'));
                    foreach (var pair in Parse(body))
                    {
                        form[pair.Key] = pair.Value;
                    }
                    reply = Gateway(headers["k12url"], form, headers);
                }
                else if (url.AbsolutePath == "/route.json")
                {
                    reply = Reply(200, "ok", new JObject { ["list"] = _data["regions"] });
                }
                else if (url.AbsolutePath == "/v1/version/last")
                {
                    reply = Reply(200, "ok", JObject.Parse(File.ReadAllText(_dataFile))["version"]);
                }
                else if (url.AbsolutePath == "/v1/simple/binding")
                {
                    // licence server: activation always refused
                    reply = new JObject { ["IsValid"] = false, ["ErrorMsg"] = "激活码无效", ["Data"] = null };
                }
                else if (url.AbsolutePath == "/v1/simple/whitelist")
                {
                    reply = Reply(403, "未授权", null);
                }
                else if (url.Host == _fileHost.Host)
                {
                    byte[] file;
                    _files.TryGetValue(url.AbsolutePath.TrimStart('/'), out file);
                    contentType = "application/octet-stream";
                    return file;
                }
                else
                {
                    return null;
                }
            }
            return Encoding.UTF8.GetBytes(reply.ToString());
        }

        /// <summary>
        /// Form or query pairs.
        /// </summary>
        private static Dictionary<string, string> Parse(string text)
        {
            var pairs = new Dictionary<string, string>();
            foreach (var part in text.Split('&').Where(p => p.Contains("=")))
            {
                pairs[part.Substring(0, part.IndexOf('='))] = WebUtility.UrlDecode(part.Substring(part.IndexOf('=') + 1));
            }
            return pairs;
        }

        private static JObject Reply(int status, string msg, JToken data)
        {
            return new JObject { ["status"] = status, ["msg"] = msg, ["data"] = data };
        }

        private JObject Gateway(string route, Dictionary<string, string> form, Dictionary<string, string> headers)
        {
            string token;
            headers.TryGetValue("k12token", out token);
            if (route == "cloud/member/login_rsa")
            {
                var account = _data["accounts"].FirstOrDefault(a => (string)a["account"] == Value(form, "username"));
                if (account == null)
                {
                    return Reply(400, "账号或密码错误", null);
                }
                var userToken = "ut" + Guid.NewGuid().ToString("N");
                _userTokens[userToken] = (JObject)account;
                return Reply(200, "ok", new JObject
                {
                    ["kid"] = account["kid"], ["token"] = userToken, ["file"] = _fileHost.ToString(), ["file_up"] = _fileHost + "upload/",
                    ["mobile"] = account["mobile"], ["user_type"] = account["user_type"]
                });
            }
            var user = token != null && _userTokens.ContainsKey(token) ? _userTokens[token] : null;
            if (route == "cloud/index_relation_list" || route == "school/identity/login")
            {
                if (user == null)
                {
                    return Reply(401, "登录已失效", null);
                }
                if (route == "school/identity/login")
                {
                    var code = Value(form, "school_code");
                    if (!user["schools"].Any(s => (string)s == code) || Value(form, "user_id") != (string)user["user_id"])
                    {
                        return Reply(400, "不是该校教师", null);
                    }
                    return Reply(200, "ok", new JObject { ["school_token"] = IssueSchoolToken(user, code) });
                }
                return Reply(200, "ok", new JObject
                {
                    ["list"] = new JArray(user["schools"].Select(code => new JObject
                    {
                        ["name"] = user["name"], ["school_code"] = code, ["school_token"] = IssueSchoolToken(user, (string)code),
                        ["school_name"] = _data["schools"].First(s => (string)s["school_code"] == (string)code)["school_name"],
                        ["user_id"] = user["user_id"], ["user_type"] = user["user_type"]
                    }))
                });
            }
            Tuple<string, JToken> schoolToken;
            string k12code;
            headers.TryGetValue("k12code", out k12code);
            if (token == null || !_schoolTokens.TryGetValue(token, out schoolToken) || schoolToken.Item1 != k12code)
            {
                return Reply(401, "学校token无效", null);
            }
            var school = schoolToken.Item1;
            var teacher = schoolToken.Item2;
            switch (route)
            {
                case "user/info":
                    return Reply(200, "ok", new JObject { ["teacher_id"] = teacher["teacher_id"], ["avatar"] = teacher["avatar"], ["class"] = teacher["classes"] });
                case "public/class_student":
                    return Reply(200, "ok", new JObject
                    {
                        ["class"] = new JArray(JArray.Parse(Value(form, "class_data")).Select(c => new JObject
                        {
                            ["id"] = c["id"], ["student"] = _data["students"][(string)c["id"]] ?? new JArray()
                        }))
                    });
                case "question/list":
                    return Page(_exercises.Where(e => (string)e["school_code"] == school
                        && (Number(form, "course_id") == 0 || (int)e["course_id"] == Number(form, "course_id"))
                        && (Number(form, "grade_id") == 0 || (int)e["grade_id"] == Number(form, "grade_id"))), form, "limit", e => new JObject
                    {
                        ["id"] = e["id"], ["title"] = e["title"], ["key"] = e["key"], ["created"] = e["created"], ["publisher"] = e["publisher"],
                        ["power"] = e["power"], ["is_score"] = e["is_score"], ["user_id"] = e["user_id"], ["is_open"] = e["is_open"]
                    });
                case "question/add":
                    var exercise = new JObject
                    {
                        ["id"] = ++_nextId, ["school_code"] = school, ["course_id"] = Number(form, "course_id"),
                        ["grade_id"] = int.Parse(Value(form, "grade_ids").Split('_')[0]), ["title"] = Value(form, "title"),
                        ["created"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["publisher"] = teacher["name"], ["user_id"] = teacher["user_id"],
                        ["power"] = 1, ["is_score"] = 0, ["is_open"] = 0
                    };
                    StoreContent(exercise, new JObject { ["name"] = exercise["title"], ["sections"] = new JArray(), ["contexts"] = new JArray() });
                    _exercises.Add(exercise);
                    return Reply(200, "ok", new JObject { ["id"] = exercise["id"] });
                case "question/save":
                case "question/set":
                case "question/del":
                    var found = _exercises.FirstOrDefault(e => (string)e["school_code"] == school && (int)e["id"] == Number(form, "id"));
                    if (found == null)
                    {
                        return Reply(404, "练习不存在", null);
                    }
                    if (route == "question/save")
                    {
                        found["is_score"] = Number(form, "is_score");
                        StoreContent(found, ToDownloadFormat(JObject.Parse(Value(form, "data_json"))));
                    }
                    else if (route == "question/set")
                    {
                        found["is_open"] = Number(form, "is_open");
                    }
                    else
                    {
                        _exercises.Remove(found);
                        _files.Remove((string)found["key"]);
                    }
                    return Reply(200, "ok", null);
                case "exercise/upload_lesson_exercise":
                    var upload = JObject.Parse(Value(form, "data_json"));
                    var record = _records.FirstOrDefault(r => (string)r["school_code"] == school && (string)r["upload"]["hash"] == (string)upload["hash"]);
                    if (record == null)
                    {
                        record = new JObject { ["id"] = ++_nextId, ["school_code"] = school };
                        _records.Add(record);
                    }
                    record["class_id"] = Number(form, "class_id");
                    record["course_id"] = Number(form, "course_id");
                    record["upload"] = upload;
                    return Reply(200, "ok", new JObject { ["id"] = record["id"] });
                case "lesson_record/list":
                    return Page(_records.Where(r => (string)r["school_code"] == school && (int)r["class_id"] == Number(form, "class_id")
                        && (int)r["course_id"] == Number(form, "course_id") && (int)r["upload"]["type"] == Number(form, "type")), form, "per_page", r => new JObject
                    {
                        ["id"] = r["id"], ["exercise_id"] = r["upload"]["exercise_id"], ["hash"] = r["upload"]["hash"], ["title"] = r["upload"]["title"],
                        ["type"] = r["upload"]["type"], ["cloud_type"] = 0, ["score_mode"] = r["upload"]["score_mode"],
                        ["question_count"] = r["upload"]["question_count"], ["total_correct_rate"] = r["upload"]["total_correct_rate"],
                        ["avg_score"] = r["upload"]["avg_score"], ["created"] = r["upload"]["created"]
                    });
                case "lesson_new/record/question_statistics_v3_1":
                case "lesson_record/exercise_student_detail":
                    var stored = _records.FirstOrDefault(r => (string)r["school_code"] == school && (int)r["id"] == Number(form, "id"));
                    if (stored == null)
                    {
                        return Reply(404, "记录不存在", null);
                    }
                    if (stored["upload"]["record_json"] == null)
                    {
                        // a record kept without its statistics (as the seeded one)
                        return Reply(404, "暂无统计数据", null);
                    }
                    return route == "lesson_record/exercise_student_detail"
                        ? Reply(200, "ok", new JObject { ["list"] = stored["upload"]["students"] })
                        : Reply(200, "ok", new JObject { ["record_json"] = stored["upload"]["record_json"], ["details"] = stored["upload"]["details"] });
                default:
                    return Reply(404, "接口不存在", null);
            }
        }

        /// <summary>
        /// Items after last_id in id order, at most the page size; last_id is -1 on the last page.
        /// </summary>
        private static JObject Page(IEnumerable<JObject> items, Dictionary<string, string> form, string sizeName, Func<JObject, JObject> select)
        {
            var after = items.Where(i => (int)i["id"] > Number(form, "last_id")).OrderBy(i => (int)i["id"]).ToList();
            var size = Number(form, sizeName) > 0 ? Number(form, sizeName) : 20;
            var page = after.Take(size).ToList();
            return Reply(200, "ok", new JObject
            {
                ["list"] = new JArray(page.Select(select)),
                ["last_id"] = after.Count > size ? (int)page.Last()["id"] : -1
            });
        }

        private string IssueSchoolToken(JToken user, string code)
        {
            var token = "st" + Guid.NewGuid().ToString("N");
            _schoolTokens[token] = Tuple.Create(code, user);
            return token;
        }

        /// <summary>
        /// Puts the exercise's JSON on the file host under a new key, so a changed exercise shows a
        /// changed key in question/list.
        /// </summary>
        private void StoreContent(JObject exercise, JObject content)
        {
            if (exercise["key"] != null)
            {
                _files.Remove((string)exercise["key"]);
            }
            var key = "exercise/" + exercise["id"] + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".json";
            exercise["key"] = key;
            exercise.Remove("content");
            _files[key] = Encoding.UTF8.GetBytes(content.ToString());
        }

        /// <summary>
        /// The uploaded exercise (question/save) in the file host's download form.
        /// </summary>
        private static JObject ToDownloadFormat(JObject upload)
        {
            var sections = (JArray)upload["sections"] ?? new JArray();
            return new JObject
            {
                ["name"] = upload["name"], ["course"] = upload["course"], ["score"] = upload["score"], ["sectionNum"] = sections.Count,
                ["questionNum"] = upload["questionCount"], ["existStem"] = true, ["contexts"] = new JArray(),
                ["sections"] = new JArray(sections.Select(s => new JObject
                {
                    ["category"] = s["category"], ["order"] = s["order"], ["body"] = s["body"], ["score"] = s["score"],
                    ["questionNum"] = s["questions"].Count(), ["beginQuestionNum"] = s["beginQuestionOrder"],
                    ["isAdditionalQuestions"] = s["additional"], ["hasOptionalQuestion"] = s["optional"],
                    ["questions"] = new JArray(s["questions"].Select(q => new JObject
                    {
                        ["uuid"] = q["uuid"], ["category"] = q["category"], ["order"] = (int)q["order"], ["body"] = q["body"],
                        ["analysis"] = q["analysis"], ["bodyUrl"] = q["bodyUrl"], ["analysisUrl"] = q["analysisUrl"], ["contextId"] = q["contextId"],
                        ["score"] = q["score"], ["optionNum"] = q["optionNum"], ["correct"] = q["correct"], ["missingScore"] = q["missingScore"]
                    }))
                }))
            };
        }

        private static string Value(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        private static int Number(Dictionary<string, string> form, string name)
        {
            int value;
            return int.TryParse(Value(form, name), out value) ? value : 0;
        }
    }
}
