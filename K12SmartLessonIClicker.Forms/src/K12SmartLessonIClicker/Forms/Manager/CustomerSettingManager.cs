using System;
using System.IO;
using System.IO.Ports;
using System.Xml;


using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.Manager
{
    public class CustomerSettingManager
    {
        /// <summary>
        /// Resolves to &lt;BaseDirectory&gt;\Config\CustomerSetting.xml, next to the executable.
        /// </summary>
        static string CustomerSettingFullname = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "CustomerSetting.xml");

        #region 保存配置文件

        /// <summary>
        /// A missing file, node or attribute yields true, so the reminder stays on until it is
        /// explicitly turned off.
        /// </summary>
        public static bool GetActivateNotify()
        {
            string node = ReadNode("Activate", "NeedNofity");
            if (string.IsNullOrWhiteSpace(node))
            {
                return true;
            }
            bool ret = true;
            // TryParse sets ret to false on failure, so a stored value such as "yes" turns the
            // reminder off.
            bool.TryParse(node, out ret);
            return ret;
        }

        public static void SetActivateNotify(bool bl)
        {
            // WriteNode creates only the file, not its folder, so the Config directory must exist
            // first.
            string d = Path.GetDirectoryName(CustomerSettingFullname);
            if (!Directory.Exists(d))
            {
                Directory.CreateDirectory(d);
            }
            WriteNode("Activate", "NeedNofity", bl.ToString());
        }

        public static void WriteNode(string key, string attribute, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                // Seeds an empty <config> root so that Load succeeds and DocumentElement is
                // non-null.
                if (!File.Exists(CustomerSettingFullname))
                {
                    //如果文件不存在就创建一个
                    XmlElement newelement = doc.CreateElement("config");
                    doc.AppendChild(newelement);
                    doc.Save(CustomerSettingFullname);
                }

                doc.Load(CustomerSettingFullname);
                XmlElement root = doc.DocumentElement;

                // key is evaluated as an XPath relative to the root. Only the first match is
                // updated.
                XmlElement node = root.SelectSingleNode(key) as XmlElement;
                if (node != null)
                {
                    node.SetAttribute(attribute, value);
                }
                else
                {
                    XmlElement newelement = doc.CreateElement(key);
                    newelement.SetAttribute(attribute, value);
                    root.AppendChild(newelement);
                }
                doc.Save(CustomerSettingFullname);
            }
            catch (Exception e)
            {
                // Failures are only printed, so the caller gets no sign that the value was not
                // saved.
                Console.WriteLine(e.Message);
            }
        }

        public static string ReadNode(string key, string attribute)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                //加载要操作的文档
                doc.Load(CustomerSettingFullname);

                XmlElement node = (XmlElement)doc.DocumentElement.SelectSingleNode(key);

                if (node == null)
                {
                    return string.Empty;
                }
                if (ContainAttribute(node, attribute))
                {
                    return node.GetAttribute(attribute);
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
        }

        private static bool ContainAttribute(XmlElement element, string attribute)
        {
            foreach (XmlAttribute xa in element.Attributes)
            {
                // Compares the qualified name exactly and case-sensitively.
                if (xa.Name == attribute)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

    }
}
