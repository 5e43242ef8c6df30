/*
 * Builds the local folders where the client stores files, each under the application base
 * directory and a download root folder named from FilePathEnums.DOWNLOAD_FIELPATH. Most paths add
 * a level for the current UserDataCache.TeacherName, so each teacher gets separate folders. Every
 * path is recomputed on each read, so it follows later changes to that name. All but the images
 * path go through VerifyFilePath, which creates the directory if needed before returning it.
 */
using K12SmartLessonIClicker.Enums;
using System.IO;

namespace K12SmartLessonIClicker.Strings
{
    public class FilePathConstants
    {
        /// <summary>
        /// 文件下载路径
        /// </summary>
        public static string DOWNLOAD_FILE_PATH
        {
            get
            {
                // Enum ToString yields the member name, so this folder is named DOWNLOAD_LESSON. A
                // null TeacherName makes Path.Combine throw ArgumentNullException, so a teacher
                // name must be set before these per-teacher paths are read.
                return VerifyFilePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), UserDataCache.TeacherName, FilePathEnums.DOWNLOAD_LESSON.ToString()));
            }
        }

        /// <summary>
        /// 考试下载路径
        /// </summary>
        public static string DOWNLOAD_EXERCISE_PATH
        {
            get
            {
                return VerifyFilePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), UserDataCache.TeacherName, FilePathEnums.DOWNLOAD_EXERCISE.ToString()));
            }
        }

        /// <summary>
        /// 课件下载资源文件夹
        /// </summary>
        public static string DOWNLOAD_FILE_IMAGES_PATH
        {
            get
            {
                // Unlike the other properties, this one returns the path without creating the
                // directory.
                return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), UserDataCache.TeacherName, FilePathEnums.DOWNLOAD_IMAGES.ToString());
            }
        }

        /// <summary>
        /// 教师头像下载路径
        /// </summary>
        public static string TEACHER_HEARD_IMAGE_PATH
        {
            get
            {
                return VerifyFilePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), UserDataCache.TeacherName, FilePathEnums.TEACHER_HEARD.ToString()));
            }
        }

        /// <summary>
        /// 升级程序安装包下载路径
        /// </summary>
        public static string DOWNLOADED_INSTALLER_PATH
        {
            get
            {
                // This path has no teacher level, so all users share the installer folder under
                // the download root.
                return VerifyFilePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), FilePathEnums.INSTALLER_PATH.ToString()));
            }
        }
        /// <summary>
        /// 保存白板校本路径
        /// </summary>
        public static string SAVE_WHITEBOARDIMAGES_PATH
        {
            get
            {
                return VerifyFilePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FilePathEnums.DOWNLOAD_FIELPATH.ToString(), UserDataCache.TeacherName, FilePathEnums.SAVE_WHITEBOARDIMAGES.ToString()));
            }
        }

        /// <summary>
        /// 检测文件路径是否存在
        /// </summary>
        /// <param name="path"></param>
        public static string VerifyFilePath(string path)
        {
            // CreateDirectory also creates any missing parent folders, so one call builds the
            // whole chain.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
