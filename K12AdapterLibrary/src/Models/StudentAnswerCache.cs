/*
 * Keeps answer data in a process-wide map keyed by kid. Writes and reads lock a shared object, and
 * DeleteAnswerFile swaps in a new empty map, which the question sender calls before each list
 * send.
 */
using System;
using System.Collections.Generic;

namespace K12AdapterLibrary.Models
{
	public class StudentAnswerCache
	{
        /// <summary>
        /// Not readonly because DeleteAnswerFile replaces the whole dictionary.
        /// </summary>
        private static Dictionary<string, string> BackAnswer = new Dictionary<string, string>();

        private static readonly object lockFile = new object();

        public static void WriteAnswerFile(string kid, string data)
        {
            // Any exception, such as the one a null kid raises in the dictionary, is swallowed, so
            // that write simply does nothing.
            try
            {
                lock (lockFile)
                {
                    // A later write for the same kid replaces the earlier data.
                    if(BackAnswer.ContainsKey(kid) == false)
                    {
                        BackAnswer.Add(kid, data );
                    }
                    else
                    {
                        BackAnswer[kid] = data;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void DeleteAnswerFile()
        {
            try
            {
                BackAnswer = new Dictionary<string, string>();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null when the kid has no stored answer. This read takes the lock.
        /// </summary>
        public static string GetAnswer(string kid)
        {
            // Unlike WriteAnswerFile, a null kid is not caught here, and TryGetValue throws
            // ArgumentNullException.
            lock (lockFile)
            {
                string answer;
                BackAnswer.TryGetValue(kid, out answer);
                return answer;
            }
        }
    }
}
