/*
 * Records session actions as XML Action lines appended to a log file, and returns the collected
 * log as one XML document. RegisterOperation writes each action name once until GetUserExpData
 * next runs, and also counts every call for four room and game names. GetUserExpData deletes the
 * file and puts those counts into the value attributes. It then resets the names and counts, so a
 * log file that still exists (CrashRecover) holds actions not yet read.
 */
namespace TalsaTo
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;

    public class UserExperienceLogger
    {
        /// <summary>
        /// Names written to the log since the last GetUserExpData, so each name is a one-time entry
        /// per read.
        /// </summary>
        private static readonly List<string> oneTimeRegOnly = new List<string>();

        private static int change_map_counter = 0;
        private static int joined_room_counter = 0;
        private static int opend_room_counter = 0;

        private static DateTime startSession;

        private static int start_game_counter;
        private static int complete_game_counter;

        /// <summary>
        /// Counts the call before the check, so the first call is counted too: three OPENED_ROOM
        /// calls write one line and leave the counter at 3.
        /// </summary>
        private static bool IsAlreadyRegisterd(string opName)
        {
            switch (opName)
            {
                case "OPENED_ROOM":
                    opend_room_counter++;
                    break;
                case "JOINED_ROOM":
                    joined_room_counter++;
                    break;
                case "START_GAME":
                    start_game_counter++;
                    break;
                case "COMPLETED_GAME":
                    complete_game_counter++;
                    break;
            }
            if (oneTimeRegOnly.Contains(opName))
            {
                return true;
            }
            return false;
        }

        public static void RegisterOperation(string opName, string opResult)
        {
            if (IsAlreadyRegisterd(opName))
            {
                return;
            }
            oneTimeRegOnly.Add(opName);
            // The file is opened in append mode for each action and closed at once, so lines
            // already written stay on disk if the process ends.
            TextWriter tw = new StreamWriter(SharedConst.userExpFilePath, true, Encoding.Unicode);
            tw.WriteLine("<Action name=\"{0}\" value=\"{1}\"/>", opName, opResult);
            tw.Close();
        }

        public static void SetStartTime(DateTime startTime)
        {
            startSession = startTime;
        }

        public static string GetUserExpData()
        {
            string xml;
            try
            {
                TextReader tr = new StreamReader(SharedConst.userExpFilePath);
                xml = string.Format("<UserExperience>{0}</UserExperience>", tr.ReadToEnd());
                tr.Close();
                File.Delete(SharedConst.userExpFilePath);
            }
            catch (Exception ex)
            {
                // No log to read gives an empty one.
                xml = "<UserExperience></UserExperience>";
            }
            // XmlResolver is null so the document loads without resolving external references.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // The stored value is the opResult of the first call; here it is replaced by the call
            // count.
            if (oneTimeRegOnly.Contains("OPENED_ROOM"))
            {
                doc.SelectSingleNode("UserExperience/Action[@name='OPENED_ROOM']").Attributes["value"].Value = opend_room_counter.ToString();
            }
            if (oneTimeRegOnly.Contains("JOINED_ROOM"))
            {
                doc.SelectSingleNode("UserExperience/Action[@name='JOINED_ROOM']").Attributes["value"].Value = joined_room_counter.ToString();
            }
            if (oneTimeRegOnly.Contains("START_GAME"))
            {
                doc.SelectSingleNode("UserExperience/Action[@name='START_GAME']").Attributes["value"].Value = start_game_counter.ToString();
            }
            if (oneTimeRegOnly.Contains("COMPLETED_GAME"))
            {
                doc.SelectSingleNode("UserExperience/Action[@name='COMPLETED_GAME']").Attributes["value"].Value = complete_game_counter.ToString();
            }
            // What was read is consumed: each name is written again at its next action, and the
            // counts start over.
            oneTimeRegOnly.Clear();
            opend_room_counter = joined_room_counter = start_game_counter = complete_game_counter = 0;
            return doc.OuterXml;
        }

        public static void SetEndTime(DateTime time)
        {
            // SESSION_LENGTH is the TimeSpan text of end minus start, such as 00:30:15 for
            // 10:00:00 to 10:30:15. Without SetStartTime the start is DateTime.MinValue. Both
            // names are one-time, so a second call before GetUserExpData writes nothing.
            RegisterOperation("END_SESSION_TIME", time.Ticks.ToString());
            RegisterOperation("SESSION_LENGTH", time.Subtract(startSession).ToString());
        }

        public static bool CrashRecover
        {
            get
            {
                return File.Exists(SharedConst.userExpFilePath);
            }
        }
    }
}
