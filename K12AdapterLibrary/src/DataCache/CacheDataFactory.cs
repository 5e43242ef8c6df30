/*
 * Keeps one student list shared by the whole process in a static field.
 */
using System.Collections.Generic;
using K12AdapterLibrary.Models;

namespace K12AdapterLibrary.DataCache
{
    public class CacheDataFactory
    {
        public static List<StudentInfo> StudentList = new List<StudentInfo>();
    }
}
