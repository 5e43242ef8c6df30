/*
 * Produces an identifier for this computer in two ways, both reached through one lazily created
 * shared instance. The older way reads the processor ID and the first logical disk's volume serial
 * number over WMI and joins them, returning an empty string if either part is blank. The newer way
 * creates a GUID once and stores it in a file under a hidden, system-flagged folder at the root of
 * the application's drive. Every later call returns that file's text, and failures are logged and
 * returned as an empty string rather than thrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.Manager
{
    /// <summary>
    /// 机器码辅助类 
    /// 1.0 ： CPU序号 + 第一个磁盘序号
    /// 2.0 ： Guid.NewGuid.ToString + 管控隐藏文件夹
    /// </summary>
    public class MachineCodeHelper
    {

        #region 属性

        /// <summary>
        /// The instance is created on first access and reused afterward, and the private
        /// constructor leaves this getter as the only place one is made.
        /// </summary>
        public static MachineCodeHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MachineCodeHelper();
                }
                return instance;
            }
        }


        #endregion

        #region 方法

        #region  1.0机器码生成方式

        private MachineCodeHelper()
        {
        }

        /// <summary>
        /// 获取CPU序号
        /// </summary>
        /// <returns></returns>
        private string GetCPUNumber()
        {
            try
            {
                // This starts as a single space, so when WMI lists no processors the result is
                // whitespace, which GetOldMachineCode treats as a failure.
                String processorId = " ";
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {
                    // Each instance overwrites the value, so when several processor entries are
                    // listed the last one is kept.
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        processorId = mo.Properties["ProcessorId"].Value.ToString();
                        mo.Dispose();
                    }
                }
                return processorId.ToString();
            }
            catch (Exception e)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), "获取处理器信息失败");
                K12Logger.Instance().WriteErrorLog(GetType(), e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取第一个盘符的卷序号
        /// </summary>
        /// <returns></returns>
        private string GetDiskVolumeSerialNumber()
        {
            try
            {
                var disks = GetLogicalDisk();
                // This builds the WMI object path from the first name returned by GetLogicalDisk,
                // such as "C:", and any failure in the lookup lands in the catch and yields an
                // empty string.
                ManagementObject m = new ManagementObject("win32_logicaldisk.deviceid=\"" + disks.FirstOrDefault() + "\"");
                m.Get();
                return m.GetPropertyValue("VolumeSerialNumber").ToString();
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), "获取盘符数据失败");
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取逻辑磁盘名称列表
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.List<string> GetLogicalDisk()
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new SelectQuery("select * from win32_logicaldisk"));
            foreach (ManagementObject MObj in searcher.Get())
            {
                result.Add(MObj["Name"].ToString());
            }
            return result;
        }

        /// <summary>
        /// 获取机器码 旧版
        /// </summary>
        /// <returns></returns>
        public string GetOldMachineCode()
        {
            string cpuNumber = GetCPUNumber();
            string diskNumber = GetDiskVolumeSerialNumber();
            // Both parts must be non-blank, and when both fail only the CPU failure is logged
            // because the checks are an if/else-if.
            if (string.IsNullOrWhiteSpace(cpuNumber) || string.IsNullOrWhiteSpace(diskNumber))
            {
                if (string.IsNullOrWhiteSpace(cpuNumber))
                {
                    K12Logger.Instance().WriteErrorLog(GetType(), "获取CPU序号失败");
                }
                else if (string.IsNullOrWhiteSpace(diskNumber))
                {
                    K12Logger.Instance().WriteErrorLog(GetType(), "获取磁盘序号失败");
                }
                return string.Empty;
            }
            else
            {
                // The parts are simply concatenated, so a CPU value of "AB12" and a disk value of
                // "34CD" give "AB1234CD".
                return cpuNumber + diskNumber;
            }

        }
        #endregion

        #region 2.0机器码生成方式

        /// <summary>
        /// With a startup path of D:\App\bin the root is D:\, which gives
        /// D:\.SmartLessonConfig\MachineCode.record, and the second constant is used as the file
        /// name.
        /// </summary>
        private string MachineCodeFullFilePath
        {
            get { return Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder, MachineCodeFolder); }
        }

        private const string rootFolder = ".SmartLessonConfig";

        private const string MachineCodeFolder = "MachineCode.record";

        /// <summary>
        /// 获取机器码
        /// </summary>
        /// <returns></returns>
        public string GetMachineCode()
        {
            return CreateOrGetLocalMachineCode();
        }

        /// <summary>
        /// 获取本机机器码
        /// </summary>
        /// <returns></returns>
        private string CreateOrGetLocalMachineCode()
        {
            try
            {
                // The folder must exist before WriteAllText, which does not create missing
                // directories.
                CheckConfigFloder();
                // A GUID is written only when the file is missing, so later calls return the same
                // stored text, and deleting the file makes the next call produce a new code.
                if (!File.Exists(MachineCodeFullFilePath))
                {
                    string machineCode = System.Guid.NewGuid().ToString();
                    File.WriteAllText(MachineCodeFullFilePath, machineCode);
                }
                // The whole file content is returned as stored, without trimming.
                return File.ReadAllText(MachineCodeFullFilePath);
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(typeof(MachineCodeHelper), ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查配置文件夹，
        /// </summary>
        private void CheckConfigFloder()
        {
            var configPath = Path.Combine(Path.GetPathRoot(Application.StartupPath), rootFolder);
            if (!Directory.Exists(configPath))
            {
                Directory.CreateDirectory(configPath);
            }
            FileAttributes fat = File.GetAttributes(configPath);
            // Hidden and System are ORed in on every call, keeping any attributes the folder
            // already has.
            File.SetAttributes(configPath, fat | FileAttributes.Hidden | FileAttributes.System);
        }

        #endregion

        #endregion

        #region 字段

        private static MachineCodeHelper instance;

        #endregion
    }
}
