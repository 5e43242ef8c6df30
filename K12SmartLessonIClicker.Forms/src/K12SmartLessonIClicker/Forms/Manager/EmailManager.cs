/*
 * Packs the application's Logs folder into an archive and mails it as an attachment through an
 * SMTP server over SSL, keeping a per-day send count. SendErrorLog copies Logs into a scratch
 * CopyLogs folder, archives that copy, removes the scratch folder, and builds subject and body
 * from the logged-in teacher if there is one. SendEmail deletes the archive after a successful
 * send and raises the count stored as JSON in Record/EmailSend. ReadRecord gives zero whenever the
 * stored date is not today.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Forms.Utility;
using Newtonsoft.Json;

namespace K12SmartLessonIClicker.Forms.Manager
{
    /// <summary>
    /// Single lazily created instance; all paths are relative to the startup folder.
    /// </summary>
    public  class EmailManager
    {
        private const string EmailHost = "smtp.qq.com";
        private const string ZipFilename = "Logs.rar";
        private const string LogDirectoryName = "Logs";
        private const string CopyDirectoryName = "CopyLogs";

        /// <summary>
        /// File under the Record folder that holds today's date and the number of logs sent that
        /// day.
        /// </summary>
        private const string SendCountRecordFileName = "EmailSend";
        private const string RecordDirName = "Record";
        private static EmailManager _instance;
        /// <summary>
        ///     单例
        /// </summary>
        /// <returns></returns>
        public static EmailManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EmailManager();
                }
                return _instance;
            }
        }
        /// <summary>
        ///     发送问题日志
        /// </summary>
        /// <returns></returns>
        public bool SendErrorLog()
        {
            try
            {
                var logPath = Path.Combine(Application.StartupPath, LogDirectoryName);
                var copyPath = Path.Combine(Application.StartupPath, CopyDirectoryName);
                // The scratch folder is cleared first because Copy skips files that already exist,
                // so stale copies would otherwise be archived.
                DeleteDir(copyPath);
                Directory.CreateDirectory(copyPath);
                Copy(copyPath, logPath);
                var zipPath = Path.Combine(Application.StartupPath, ZipFilename);
                // The archive is built from the copy, and the copy is removed right after.
                ZipHelper.ZipFile(copyPath, zipPath);
                DeleteDir(copyPath);
                var subject = "极简答题器问题日志";
                var body = "PC端未登陆";
                // With no teacher name the generic subject and "not logged in" body are kept.
                // Otherwise the teacher's Kid, id, name and school code are added.
                if (!string.IsNullOrWhiteSpace(UserDataCache.TeacherName))
                {
                    subject = "极简答题器:" + UserDataCache.Kid + "-" + UserDataCache.TeacherName + "的问题日志";
                    body = $"教师Kid:{UserDataCache.TeacherId},教师名:{UserDataCache.TeacherName},学校编号:{UserDataCache.SchoolCode}";
                }
                // The same address is the recipient and the login name. The result is SendEmail's;
                // an exception before it is logged and gives false.
                return SendEmail("errorlog@mailbox.example",  //接受地址
                        subject,
                        body, //邮件内容
                        zipPath,
                        "errorlog@mailbox.example",
                       "<SMTP_PASSWORD>");              
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
                return false;
            }            
        }
        /// <summary>
        ///     发送邮件
        /// </summary>
        /// <param name="address">接受地址</param>
        /// <param name="subject">邮件标题</param>
        /// <param name="body">邮件内容</param>
        /// <param name="attachFileName">附件</param>
        /// <returns></returns>
        private bool SendEmail(string address, string subject, string body, string attachFileName,string username,string password)
        {
            // Declared outside the try so the finally block can dispose it on every path.
            MailMessage message = null;
            try
            {
                // One address serves as both sender and recipient, with a fixed display name for
                // the sender.
                var fromAddress = new MailAddress(address, "错误日志");
                var toAddress = new MailAddress(address, "");
                message = new MailMessage();

                message.From = fromAddress;              
                message.To.Add(toAddress);
                message.Subject = subject;
                message.Body = body;

                // A blank path sends the mail without an attachment. The attachment takes only the
                // file name part as its name.
                if (!string.IsNullOrWhiteSpace(attachFileName))
                {
                    var attachment = new Attachment(attachFileName);
                    attachment.Name = Path.GetFileName(attachFileName);
                    message.Attachments.Add(attachment);
                }

                var smtp = new SmtpClient();
                //指定发送方式
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Host = EmailHost;
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = new NetworkCredential(username, password);
                smtp.EnableSsl = true;
                //对象发送到SMTP服务器
                smtp.Send(message);
                
                // Attachments are disposed to release the archive before it is deleted. Failures
                // here are ignored so the send still counts.
                try
                {
                    foreach (var item in message.Attachments)
                    {
                        item.Dispose();
                    }
                    File.Delete(attachFileName);
                }
                catch (Exception)
                {
                    
                }
                // Reached only after Send succeeds, so a failed send leaves the daily count
                // unchanged.
                var num = this.ReadRecord();
                this.WriteRecord(num + 1);
            }
            catch (Exception ex)
            {
                // Any exception, from building the message or from Send, gives false without
                // logging.
                return false;
            }
            finally
            {
                // The attachments hold the zip open until they are released; on Mono the message's own Dispose leaves them open.
                message?.Attachments.Dispose();
                message?.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Walks the source tree breadth first, using the list as a queue. Each source folder is
        /// mapped by replacing the source root in its path: with Logs at D:\App\Logs,
        /// D:\App\Logs\sub maps to D:\App\CopyLogs\sub.
        /// </summary>
        private bool Copy(string fml_sDst, string fml_sSrc)
        {
            var directories = new List<string>();
            directories.Add(fml_sSrc);
            while (directories.Count != 0)
            {

                var src = directories[0];
                var dst = src.Replace(fml_sSrc, fml_sDst);
                //目标路径不存在，创建
                if (!Directory.Exists(dst))
                {
                    Directory.CreateDirectory(dst);
                }
                var files = new List<string>(Directory.EnumerateFiles(directories[0]));
                foreach (var item in files)
                {
                    var file_info = new FileInfo(item);
                    string src_file = item;
                    var dst_file = Path.Combine(dst, file_info.Name);
                    try
                    {
                        // Files already present are skipped, and a failing file copy is ignored so
                        // the rest still copy.
                        if (!File.Exists(dst_file))
                        {
                            File.Copy(src_file, dst_file);
                        }
                        else
                        {
                            Console.WriteLine("文件 {0} 已存在，跳过拷贝。", dst_file);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Subfolders are queued behind the current one, which is then dropped from the
                // front.
                var dirs = new List<string>(Directory.EnumerateDirectories(directories[0]));
                directories.AddRange(dirs);
                directories.RemoveAt(0);
            }
            return true;
        }
        /// <summary>
        /// Removes the folder and everything in it. A missing folder or a failed delete is ignored.
        /// </summary>
        private void DeleteDir(string dir)
        {
            try
            {
                if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns the stored count only when its date is today. A missing file, an older date or
        /// any error gives 0, so a record of yesterday with 3 sends reads 0 and the next send
        /// writes 1.
        /// </summary>
        public int ReadRecord()
        {
            try
            {
                var rootFloder = Path.Combine(Application.StartupPath, RecordDirName);
                if (!Directory.Exists(rootFloder))
                {
                    Directory.CreateDirectory(rootFloder);
                }
                var fullFilePath = Path.Combine(rootFloder, SendCountRecordFileName);
                if (!File.Exists(fullFilePath))
                {
                    return 0;
                }
                var contentJson = File.ReadAllText(fullFilePath);
                var content = JsonConvert.DeserializeObject<RecordModel>(contentJson);
                if (content.DateTime.Date == DateTime.Now.Date)
                {
                    return content.Count;
                }
                return 0;
            }
            catch (Exception ex)
            {

            }
            return 0;
        }

        /// <summary>
        /// Overwrites the record with today's date and the given count. Errors are ignored.
        /// </summary>
        private void WriteRecord(int count)
        {
            try
            {
                var rootFloder = Path.Combine(Application.StartupPath, RecordDirName);
                if (!Directory.Exists(rootFloder))
                {
                    Directory.CreateDirectory(rootFloder);
                }
                var fullFilePath = Path.Combine(rootFloder, SendCountRecordFileName);
                var content = new RecordModel()
                {
                    DateTime = DateTime.Now.Date,
                    Count = count
                };
                var contentJson = JsonConvert.SerializeObject(content);
                File.WriteAllText(fullFilePath, contentJson);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 记录当天邮件发送次数
        /// </summary>
        internal class RecordModel
        {
            public DateTime DateTime { get; set; }
            public int Count { get; set; }
        }
    }
}
