/*
 * Keeps the licence state of the app. It asks a remote binding service to check an activation code
 * against a machine code and a school code. The outcome is stored as AES-encrypted JSON files in a
 * hidden folder at the root of the drive the app starts from, and the stored state is then judged
 * locally. Activate and UpdateActiveInfo each pick a machine code and both go through
 * RequestActivateInfo, which writes the activation record and the server-result record that Verify
 * and NofifyExpiredTime later read back. A region whitelist is fetched online, falls back to the
 * copy held by the whitelist service, and is checked first by Verify.
 */
using K12SmartLessonForPad.Forms.FrmPage.FrmActivate;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Forms.Models;
using K12SmartLessonIClicker.Forms.Utility;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace K12SmartLessonIClicker.Forms.Manager
{
    /// <summary>
    /// Single shared instance; all reads and writes of the record files go through it.
    /// </summary>
    public class ActivateManager
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static ActivateManager _instance;
        /// <summary>
        /// 白名单操作实现
        /// </summary>
        private readonly IWhitelistService _whitelistService;
        /// <summary>
        /// 白名单数据
        /// </summary>
        private WhitelistModel whiteList;
        /// <summary>
        /// 文件的根文件夹
        /// </summary>
        private const string rootFolder = ".SmartLessonConfig";
        /// <summary>
        /// 文件名
        /// </summary>
        private const string dataFileName = "IClicker.Data.record";
        /// <summary>
        /// 记录最后一次验证成功的学校
        /// </summary>
        private const string loginedSchoolFileName = "IClicker.LoginedSchool.record";
        /// <summary>
        /// 记录服务器返回的执行结果
        /// </summary>
        private const string serverVaildFileName = "IClicker.server.record";
        /// <summary>
        /// 构造函数
        /// </summary>
        private ActivateManager()
        {
            // Resolves the whitelist store from the application container, so the container must
            // be set up before Instance is first read.
            _whitelistService = Program.container.GetInstance<IWhitelistService>();
        }
        /// <summary>
        ///单例的返回值
        /// </summary>
        public static ActivateManager Instance
        {
            get
            {
                // Created lazily on first access.
                if (_instance == null)
                {
                    _instance = new ActivateManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 白名单信息
        /// </summary>
        public WhitelistModel WhitelistModel
        {
            get
            {
                return whiteList;
            }
        }
        private string DataFullFilePath
        {
            get
            {
                // Built from the root of the startup path: an app started from C:\Program
                // Files\App gives C:\.SmartLessonConfig\IClicker.Data.record. The other two record
                // paths are built the same way.
                return Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder, dataFileName);
            }
        }
        private string LoginedSchoolCodeFullFilePath
        {
            get
            {
                return Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder, loginedSchoolFileName);
            }
        }
        private string ServerVaildFullFilePath
        {
            get
            {
                return Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder, serverVaildFileName);
            }
        }
        /// <summary>
        /// 激活机器码的后去和提交
        /// </summary>
        #region 激活码的获取和保存
        /// <summary>
        /// 获取当前保存的授权信息
        /// </summary>
        /// <returns></returns>
        public ActivateModel GetActivateInfo()
        {
            // Returns null when the file is missing, or when reading, decrypting or deserializing
            // throws (logged). Verify and UpdateActiveInfo treat null as not activated.
            try
            {
                if (!File.Exists(DataFullFilePath))
                {
                    return null;
                }
                var result = JsonConvert.DeserializeObject<ActivateModel>
                    (AESHelper.DecryptAes(File.ReadAllText(DataFullFilePath)));
                return result;
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                return null;
            }
        }
        /// <summary>
        /// 保存激活信息，不考虑Kid和SchoolCode的差异
        /// </summary>
        /// <param name="model"></param>
        private void WriteActivateInfo(ActivateModel model)
        {
            // Makes sure the hidden folder exists. The whole file is then replaced with the
            // encrypted JSON of the model.
            CheckConfigFloder();
            var json1 = JsonConvert.SerializeObject(model);
            var json2 = AESHelper.EncryptAes(json1);
            File.WriteAllText(DataFullFilePath, json2);
        }
        /// <summary>
        /// 获取当前保存的授权信息
        /// </summary>
        /// <returns></returns>
        public ServerVaildRecordModel GetServerVaild()
        {
            // Same read path as GetActivateInfo, but an exception returns null without logging.
            try
            {
                if (!File.Exists(ServerVaildFullFilePath))
                {
                    return null;
                }
                var result = JsonConvert.DeserializeObject<ServerVaildRecordModel>
                    (AESHelper.DecryptAes(File.ReadAllText(ServerVaildFullFilePath)));
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// 保存激活信息，不考虑Kid和SchoolCode的差异
        /// </summary>
        /// <param name="model"></param>
        private void WriteServerVaild(ServerVaildRecordModel model)
        {
            CheckConfigFloder();
            var json1 = JsonConvert.SerializeObject(model);
            var json2 = AESHelper.EncryptAes(json1);
            File.WriteAllText(ServerVaildFullFilePath, json2);
        }
        /// <summary>
        /// 获取表示上一次验证时登陆的学校标记，用于验证是否是不同学校，如果为空，就是没有验证过
        /// </summary>
        /// <returns></returns>
        public string GetRegisterSchoolName()
        {
            // No file means no school has been recorded, so an empty string is returned. The file
            // holds the plain text as written, not encrypted.
            if (!File.Exists(LoginedSchoolCodeFullFilePath))
            {
                return string.Empty;
            }
            var reuslt = File.ReadAllText(LoginedSchoolCodeFullFilePath);
            return reuslt;
        }
        /// <summary>
        /// 写入表示学校的标记
        /// </summary>
        /// <param name="schoolName"></param>
        public void WriteRegisterSchoolName(string schoolName)
        {
            CheckConfigFloder();
            File.WriteAllText(LoginedSchoolCodeFullFilePath, schoolName);
        }
        private void CheckConfigFloder()
        {
            // The folder sits at the drive root, shared with the three path properties above.
            var floder = Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder);
            if (!Directory.Exists(floder))
            {
                Directory.CreateDirectory(floder);
            }
            // Existing attributes are kept and Hidden and System are added on each call, so the
            // folder is re-hidden before every write.
            var attr = File.GetAttributes(floder);
            File.SetAttributes(floder, attr | FileAttributes.Hidden | FileAttributes.System);
        }
        #endregion
        /// <summary>
        /// 使用机器码，学校码和激活码，向授权验证平台直接获取授权信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="machineCode"></param>
        /// <param name="schoolCode"></param>
        /// <param name="firstActive">如果是当前登录的学校的第一次激活</param>
        /// <returns></returns>
        private async Task<ServerVerifyResult> RequestActivateInfo(string code, string machineCode, string schoolCode, bool firstActive = true)
        {
            try
            {
                var model = new ActivateModel();
                //获取授权信息

                var r = new Random();
                // The trimmed code is both sent and stored later as ActiveCode.
                code = code.Trim();
                // Code is a random number from 1 to 9999 as text. Secret below is that same number
                // encrypted with the embedded RSA public key, so both go out together.
                var activateCloudModel = new PlatformActivateRequestModel()
                {
                    ActiveCode = code,
                    MachineCode = machineCode,
                    SchoolCode = schoolCode,
                    Code = r.Next(1, 10000).ToString(),
                };
                activateCloudModel.Secret = RASHelper.RASEncryption(activateCloudModel.Code, "<RSAKeyValue><Modulus>y+NU43Jy2DxCgdxAhZhjNFz632TpBOrfq0fhztY9EiNvpbGRQDbTgNc/YbaHAW2Hc8qHN6Gcmr//VBgdRxWdfYXoUVB0b/nmqQRNi5hQMW+nwHZSkWDj5ZntDIb/ZPdtTLK9tFITjb8AUetNmi6AkcucoNdkT0raYQFsGIKmy3wVtgyhHEh+E5cX+Sn1DYMM6qkKASEcpnBad3AeHo2dIGbBUVR0oHGGcXGLrLZRCaCkYPfNe/9CjwKpWrP5mZl/8XKDo2XTHmrdwzuvObYulZ+9OwSpI9rqbrDHpugvEGhVZGXWfWK7nLbG0HDFSyyFogSt/7wL3XUN6i14DnKWAw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
                var json = JsonConvert.SerializeObject(activateCloudModel);
                // The server receives the whole request as JSON in a single form field named
                // macinfo.
                var values = new Dictionary<string, string>
                                {
                                {"macinfo", json},

                                };
                var content = new FormUrlEncodedContent(values);
                var activateBackJson = await HttpClientHelper.Post("http://api.classroom.example/v1/simple/binding", content);
                var activateResult = JsonConvert.DeserializeObject<PlatformActivateModel>(activateBackJson);
                // A response that deserializes to null, such as an empty body, is reported as a
                // network error and nothing is written.
                if (activateResult == null)
                {
                    return new ServerVerifyResult(ServerVerifyResult.ErrorType.Network, false, "平台验证发生错误");
                }
                // On a non-first activation an invalid answer returns here, before any record is
                // written, so the stored state stays as it was. On a first activation an invalid
                // answer falls through and is recorded, so Verify later shows the server's
                // message.
                if (!firstActive)
                {
                    if (!activateResult.IsValid)
                    {
                        return new ServerVerifyResult(ServerVerifyResult.ErrorType.Network, false, activateResult.ErrorMsg);
                    }
                }
                // Data without an expiry date is rejected before any write, and the raw response
                // is logged for diagnosis.
                if (activateResult.Data != null && string.IsNullOrWhiteSpace(activateResult.Data.ExpiredDate))
                {
                    K12Logger.Instance().WriteErrorLog(GetType(), activateBackJson);
                    return new ServerVerifyResult(ServerVerifyResult.ErrorType.Network, false, "平台未返回过期时间");
                }
                // The activation record is overwritten only for a valid answer with data. Its
                // SchoolCode comes from the server, not from the schoolCode argument.
                if (activateResult.IsValid && activateResult.Data != null)
                {
                    var activateModel = new ActivateModel();
                    activateModel.SchoolCode = activateResult.Data.SchoolCode;
                    activateModel.MachineCode = machineCode;
                    activateModel.ActiveCode = code;
                    // The server's Mode number is cast straight to ProductLevel, and ExpiredDate
                    // is read as a Unix time.
                    activateModel.Level = (ActivateModel.ProductLevel)activateResult.Data.Mode;
                    activateModel.ExpirationDate = TimeUtils.ConvertUnixToDataTime(activateResult.Data.ExpiredDate);
                    WriteActivateInfo(activateModel);
                }
                // The validity flag and message are saved even when invalid. Verify reports this
                // message once the local checks pass.
                WriteServerVaild(new ServerVaildRecordModel()
                {
                    IsVaild = activateResult.IsValid,
                    ErrorMsg = activateResult.ErrorMsg
                });
                //处理各种情况
                return new ServerVerifyResult(ServerVerifyResult.ErrorType.None, activateResult.IsValid, activateResult.ErrorMsg);
            }

            catch (Exception ex)
            {
                // Any exception from the request, parsing or file writes ends as a network error
                // with a generic message.
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                return new ServerVerifyResult(ServerVerifyResult.ErrorType.Network, false, "网络异常,授权失败");
            }
        }
        /// <summary>
        /// 获取白名单,先从网络获取，如果获取失败，从本地获取
        /// </summary>
        /// <returns></returns>
        public async Task RequestWhitelist()
        {
            try
            {
                // Only status 200 counts as success. A null data field becomes an empty model, and
                // the encrypted JSON is handed to the whitelist service for offline use.
                var reqMessage = await HttpClientHelper.Get("http://api.classroom.example/v1/simple/whitelist");
                var cloudModel = JsonConvert.DeserializeObject<BasicCloudModel<WhitelistModel>>(reqMessage);
                if (cloudModel != null && cloudModel.status == 200)
                {
                    this.whiteList = cloudModel.data ?? new WhitelistModel();
                    var json = JsonConvert.SerializeObject(whiteList);
                    var json2 = AESHelper.EncryptAes(json);
                    _whitelistService.SetContent(json2);
                    return;
                }
                // A non-200 or unparseable answer is logged and the locally stored copy is loaded.
                // An exception skips that fallback and leaves whiteList as it was.
                K12Logger.Instance().WriteErrorLog(GetType(), ("获取白名单失败:" + cloudModel?.msg));
                RequestLocalWhitelist();
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 方法：GetLocalWhitelist 获取本地白名单
        /// </summary>
        public void RequestLocalWhitelist()
        {
            try
            {
                // Blank stored content leaves whiteList unchanged, which may still be null.
                var oldEncyptContent = _whitelistService.GetContent();
                if (!string.IsNullOrWhiteSpace(oldEncyptContent))
                {
                    var deEncyptContent = AESHelper.DecryptAes(oldEncyptContent);
                    whiteList = JsonConvert.DeserializeObject<WhitelistModel>(deEncyptContent);
                }
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 处理监听消息
        /// </summary>
        /// <param name="evt"></param>
        public PlatformActivateRequestModel EventHandle(PlatformActivateRequestModel evt)
        {
            // Shows the activation form modally, seeded with the stored record (null when none).
            // The incoming event is returned unchanged.
            try
            {
                var localVaild = GetActivateInfo();
                FrmActivate frm = new FrmActivate();
                frm.SetActivateModel(localVaild);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
            return evt;
        }
        /// <summary>
        /// 本地验证
        /// </summary>
        /// <returns>返回为空代表验证通过</returns>
        public string Verify()
        {
            try
            {

                // When global update is off and the current region is not in region_info, the
                // method returns empty, meaning passed, without any licence check. A null
                // whitelist or global update on goes on to the checks below.
                if (whiteList != null)
                {
                    if (!whiteList.is_global_update
                        ) //关闭全局升级
                    {
                        if (whiteList.region_info.FirstOrDefault(p => p.region_code == ForeignKeyIdCache.CurrentRegionId.ToString()) == null)
                            return string.Empty;
                    }
                }

                var localVaild = GetActivateInfo();
                var serverVaild = GetServerVaild();
                var verifyResult = string.Empty;
                // The checks run in order and the first failure sets the message: no record, blank
                // code, expiry not in the future, school differing from the logged-in one, then
                // the last server result marked invalid.
                if (localVaild == null)
                {
                    verifyResult = "PC软件未激活,请重新进行激活操作。";
                }
                else if (string.IsNullOrWhiteSpace(localVaild.ActiveCode))
                {
                    verifyResult = "PC软件未激活,请重新进行激活操作。";
                }
                else if ((localVaild.ExpirationDate - DateTime.Now).Value.TotalSeconds <= 0)
                {
                    verifyResult = "激活码已过期。";
                }
                else if (localVaild.SchoolCode != UserDataCache.SchoolCode)
                {
                    verifyResult = "当前登录学校未经授权。";
                }
                else if (serverVaild != null && !serverVaild.IsVaild)
                {
                    verifyResult = serverVaild.ErrorMsg;
                }
                return verifyResult;
            }
            catch (Exception ex)
            {
                // An exception is logged and falls through to an empty result, which callers read
                // as passed.
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 按现有的激活码和机器码的配置，重新向授权服验证
        /// </summary>
        /// <returns></returns>
        public async Task<ServerVerifyResult> UpdateActiveInfo()
        {
            // Re-validates the stored activation code. The school code sent is oldSchoolCode, left
            // empty, and firstActive is true, so an invalid answer is also recorded.
            var oldInfo = new ActivateModel();
            var oldSchoolCode = "";
            try
            {
                oldInfo = GetActivateInfo();
                if (oldInfo == null)
                {
                    K12Logger.Instance().WriteInformationLog(GetType(), "获取本地激活码数据失败");
                    return new ServerVerifyResult(ServerVerifyResult.ErrorType.Local, false, "获取激活信息失败");
                }
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), "获取本地数据失败，本地数据疑似被篡改");
                return new ServerVerifyResult(ServerVerifyResult.ErrorType.Local, false, "获取本地数据失败，本地数据疑似被篡改");
            }
            var activeCode = oldInfo.ActiveCode;
            var machineCode = oldInfo.MachineCode;
            // A stored machine code exactly 24 characters long is replaced by the current
            // GetMachineCode value. Any other length is sent as stored.
            if (oldInfo.MachineCode.Length == 24)
            {
                machineCode = MachineCodeHelper.Instance.GetMachineCode();
            }
            return await RequestActivateInfo(activeCode, machineCode, oldSchoolCode, true);
        }
        /// <summary>
        /// 激活接口，用于首次激活
        /// </summary>
        /// <param name="code"></param>
        public async Task<ServerVerifyResult> Activate(string code, string schoolCode)
        {
            // Machine code choice: with no record or a blank code, or when the stored code equals
            // GetOldMachineCode, the current code is used; otherwise the stored one is kept.
            // firstActive is true only when no record exists.
            var temp = GetActivateInfo();
            var machineCode = string.Empty;
            if (temp == null || string.IsNullOrWhiteSpace(temp.MachineCode))
            {
                machineCode = MachineCodeHelper.Instance.GetMachineCode();
            }
            else if (MachineCodeHelper.Instance.GetOldMachineCode() == temp.MachineCode)
            {
                machineCode = MachineCodeHelper.Instance.GetMachineCode();
            }
            else
            {
                machineCode = temp.MachineCode;
            }

            return await RequestActivateInfo(code, machineCode, schoolCode, temp == null);
        }
        /// <summary>
        /// 过期判断和通知
        /// </summary>
        public void NofifyExpiredTime()
        {
            try
            {
                // With an invalid server record the dialog says the code is void or expired. With
                // a valid one the days left are truncated toward zero: 12.9 days gives 12, 45 days
                // shows nothing, -0.5 gives 0 and still reads "0 days left", and -1.2 gives -1,
                // which reads "expired".
                var localVaild = GetActivateInfo();
                var serverVaild = GetServerVaild();
                var msg = string.Empty;
                if (!serverVaild.IsVaild)
                {
                    msg = "激活码已作废/已过期";
                }
                if (serverVaild.IsVaild)
                {
                    if (localVaild.ExpirationDate.HasValue)
                    {
                        var days = (int)(localVaild.ExpirationDate.Value - DateTime.Now).TotalDays;
                        if (days >= 0 && days <= 30)
                        {
                            msg = $"智慧课堂还有{days}天到期";
                        }
                        else if (days < 0)
                        {
                            msg = "智慧课堂已到期";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    // The dialog is shown only when one of the cases above set a message. Any
                    // exception ends the method with no dialog.
                    new FrmDialog(msg).ShowDialog();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
