/*
 * Decompress extracts a zip archive into a folder and reports success as a bool, logging any
 * exception. ZipFile packs every file under a folder into a new archive. Its recursive helper zip
 * walks subfolders and names each entry by its path relative to the root. Only files become
 * entries, so empty folders are not stored.
 */
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using K12SmartLessonIClicker.Forms.Manager;
using System;
using System.IO;

namespace K12SmartLessonIClicker.Forms.Utility
{
    public class ZipHelper
    {
        /// <summary> 
        /// 解压功能(解压压缩文件到指定目录) 
        /// </summary> 
        /// <param name="filePath">压缩文件路径</param> 
        /// <param name="baseDirectoryName">解压文件存放路径</param> 
        public static bool Decompress(string filePath, string baseDirectoryName)
        {
            try
            {
                using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(filePath)))
                {
                    ZipEntry ent = null;

                    while ((ent = zipStream.GetNextEntry()) != null)
                    {
                        string directory = Path.Combine(baseDirectoryName, Path.GetDirectoryName(ent.Name));

                        // Only the entry's file name is kept, so every file is written directly
                        // under baseDirectoryName. For example, entry "sub/a.txt" becomes
                        // baseDirectoryName\a.txt, and an existing file with that name is
                        // overwritten by File.Create.
                        string fileName = Path.Combine(baseDirectoryName, Path.GetFileName(ent.Name));

                        if (ent.IsDirectory)
                        {
                            if (!string.IsNullOrWhiteSpace(directory))
                            {
                                Directory.CreateDirectory(directory);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(fileName))
                            {
                                using (FileStream fs = File.Create(fileName))
                                {
                                    // Read returns the current entry's data only and returns 0 at
                                    // its end, which ends this copy loop.
                                    int len = 4096;
                                    byte[] bytes = new byte[4096];
                                    while (true)
                                    {
                                        len = zipStream.Read(bytes, 0, bytes.Length);
                                        if (len > 0)
                                        {
                                            fs.Write(bytes, 0, len);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when every entry was handled. Any exception returns false, and
                // files already extracted stay on disk.
                return true;
            }
            catch (System.Exception ex)
            {                
                K12Logger.Instance().WriteErrorLog(typeof(EmailManager), ex);
                return false;
            }
        }


        /// <summary> 
        /// 压缩指定文件夹，含子文件夹 
        /// </summary> 
        /// <param name="strFile">文件或文件夹路径</param> 
        /// <param name="strZip">压缩包名称</param> 
        public static void ZipFile(string strFile, string strZip)
        {
            int last = strFile.Length - 1;
            // Ensures the root ends with a separator, because zip computes entry names from the
            // root's last separator.
            if (strFile[last] != Path.DirectorySeparatorChar)
            {
                strFile += Path.DirectorySeparatorChar;
            }
            var stream = new ZipOutputStream(File.Create(strZip));
            // SharpZipLib takes a compression level from 0 (store) to 9 (best).
            stream.SetLevel(6);
            zip(strFile, stream, strFile);
            // Finish writes the archive's central directory; without it the file is not a readable
            // zip.
            stream.Finish();
            stream.Close();
        }

        /// <summary>
        /// staticFile stays the original root across recursive calls, while strFile is the folder
        /// being listed.
        /// </summary>
        private static void zip(string strFile, ZipOutputStream outstream, string staticFile)
        {
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;
            Crc32 crc = new Crc32();
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            foreach (string file in filenames)
            {
                if (Directory.Exists(file))
                {
                    zip(file, outstream, staticFile);
                }
                else
                {
                    using (FileStream fs = File.OpenRead(file))
                    {
                        // The whole file is read into memory so its size and CRC are known before
                        // PutNextEntry writes the entry header.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        // The entry name is the path after the root's last separator. For root
                        // "C:\data\" and file "C:\data\sub\a.txt" this gives "sub\a.txt".
                        ZipEntry entry = new ZipEntry(file.Substring(staticFile.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                        // Entries carry the time of zipping, not the file's own modification time.
                        entry.DateTime = DateTime.Now;
                        entry.Size = fs.Length;
                        fs.Close();
                        crc.Reset();
                        crc.Update(buffer);
                        entry.Crc = crc.Value;
                        outstream.PutNextEntry(entry);
                        outstream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }
    }
}
