// Stand-in for the Pixel Crushers Dialogue System 2.x (Unity add-on): Lua variables and the quest log kept in memory,
// saved to a string and back; no conversation database (the host sends what a conversation would).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public static class Lua
    {
        // A Lua value: a bool, a number (double), a string, or nil (null).
        public struct Result
        {
            internal readonly object value;

            internal Result(object value) { this.value = value; }

            public bool asBool
            {
                get
                {
                    if (value is bool b) return b;
                    return value is string s && string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
                }
            }

            // As Lua writes the value: true, 3, text, nil.
            public override string ToString()
            {
                if (value == null) return "nil";
                if (value is bool b) return b ? "true" : "false";
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public static class DialogueLua
    {
        // The Lua Variable[] table.
        internal static readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public static Lua.Result GetVariable(string variable)
        {
            object value;
            variables.TryGetValue(variable, out value);
            return new Lua.Result(value);
        }

        public static void SetVariable(string variable, object value)
        {
            if (value == null) variables.Remove(variable);
            else if (value is bool || value is string) variables[variable] = value;
            else if (IsNumber(value)) variables[variable] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            else variables[variable] = value.ToString();
        }

        static bool IsNumber(object value)
        {
            TypeCode code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }

    /// <summary>
    /// Only three states here; the Dialogue System also has Failure, Abandoned and others, so
    /// "failure" reads as Unassigned.
    /// </summary>
    public enum QuestState { Unassigned = 1, Active = 2, Success = 4 }

    public static class QuestLog
    {
        internal class Quest
        {
            public QuestState state = QuestState.Unassigned;
            public readonly SortedDictionary<int, QuestState> entries = new SortedDictionary<int, QuestState>();
        }

        // The quests of the Lua Item[] table, with their state and their entries' states.
        internal static readonly Dictionary<string, Quest> quests = new Dictionary<string, Quest>();

        static Quest Get(string questName)
        {
            Quest quest;
            if (!quests.TryGetValue(questName, out quest)) quests[questName] = quest = new Quest();
            return quest;
        }

        internal static string StateToString(QuestState state) { return state.ToString().ToLowerInvariant(); }

        internal static QuestState StringToState(string s)
        {
            if (s == "active") return QuestState.Active;
            if (s == "success" || s == "done") return QuestState.Success;
            return QuestState.Unassigned;
        }

        // The active quests, sorted by name.
        public static string[] GetAllQuests()
        {
            return quests.Where(q => q.Value.state == QuestState.Active).Select(q => q.Key).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public static QuestState GetQuestState(string questName)
        {
            Quest quest;
            return quests.TryGetValue(questName, out quest) ? quest.state : QuestState.Unassigned;
        }

        public static void SetQuestState(string questName, QuestState state) { Get(questName).state = state; }

        // The entries are numbered from 1; the count is the highest number that has a state.
        public static int GetQuestEntryCount(string questName)
        {
            Quest quest;
            return quests.TryGetValue(questName, out quest) && quest.entries.Count > 0 ? quest.entries.Keys.Max() : 0;
        }

        // An entry's text is database content, which the project does not have: what the host or a test
        // registered (QuestDatabase), else the field is nil, read as "".
        public static string GetQuestEntry(string questName, int entryNumber)
        {
            string text;
            return QuestDatabase.entries.TryGetValue(questName + "#" + entryNumber, out text) ? text : "";
        }

        public static QuestState GetQuestEntryState(string questName, int entryNumber)
        {
            Quest quest;
            QuestState state;
            if (quests.TryGetValue(questName, out quest) && quest.entries.TryGetValue(entryNumber, out state)) return state;
            return QuestState.Unassigned;
        }

        public static void SetQuestEntryState(string questName, int entryNumber, QuestState state)
        {
            Get(questName).entries[entryNumber] = state;
        }

        // The form registered with Lua: a number and a state name ("active", "success", ...).
        public static void SetQuestEntryState(string questName, double entryNumber, string state)
        {
            SetQuestEntryState(questName, (int)entryNumber, StringToState(state));
        }
    }

    // Only the host and the tests call this: the quest entries' texts, content of the conversation database.
    public static class QuestDatabase
    {
        internal static readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        public static void Entry(string questName, int entryNumber, string text) { entries[questName + "#" + entryNumber] = text; }
    }

    public enum DatabaseResetOptions { KeepAllLoaded }

    public static class DialogueManager
    {
        public static void ResetDatabase(DatabaseResetOptions databaseResetOptions)
        {
            DialogueLua.variables.Clear();
            QuestLog.quests.Clear();
        }
    }

    // The save data is one line a value, its fields separated by tabs:
    //   V name b|n|s value      a variable (bool, number, string)
    //   Q quest state           a quest's state
    //   E quest number state    an entry's state
    public static class PersistentDataManager
    {
        const string Header = "-- Dialogue System save data";

        /// <summary>
        /// The Dialogue System saves a Lua script; this writes its own tab lines, so save strings
        /// do not pass between the two.
        /// </summary>
        public static string GetSaveData()
        {
            StringBuilder data = new StringBuilder(Header).Append('\n');
            foreach (KeyValuePair<string, object> v in DialogueLua.variables)
            {
                string kind = v.Value is bool ? "b" : v.Value is double ? "n" : "s";
                string text = v.Value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : v.Value is bool b ? (b ? "true" : "false") : (string)v.Value;
                Line(data, "V", v.Key, kind, text);
            }
            foreach (KeyValuePair<string, QuestLog.Quest> q in QuestLog.quests)
            {
                Line(data, "Q", q.Key, QuestLog.StateToString(q.Value.state));
                foreach (KeyValuePair<int, QuestState> e in q.Value.entries)
                    Line(data, "E", q.Key, e.Key.ToString(CultureInfo.InvariantCulture), QuestLog.StateToString(e.Value));
            }
            return data.ToString();
        }

        // As the real one, no data leaves the database as it is; any other resets it to what the data holds.
        public static void ApplySaveData(string saveData, DatabaseResetOptions databaseResetOptions)
        {
            if (string.IsNullOrEmpty(saveData)) return;
            DialogueManager.ResetDatabase(databaseResetOptions);
            foreach (string line in saveData.Split('\n'))
            {
                string[] fields = line.Split('\t').Select(Unescape).ToArray();
                if (fields[0] == "V" && fields.Length == 4)
                {
                    if (fields[2] == "b") DialogueLua.variables[fields[1]] = fields[3] == "true";
                    else if (fields[2] == "n") DialogueLua.variables[fields[1]] = double.Parse(fields[3], CultureInfo.InvariantCulture);
                    else DialogueLua.variables[fields[1]] = fields[3];
                }
                else if (fields[0] == "Q" && fields.Length == 3) QuestLog.SetQuestState(fields[1], QuestLog.StringToState(fields[2]));
                else if (fields[0] == "E" && fields.Length == 4)
                    QuestLog.SetQuestEntryState(fields[1], int.Parse(fields[2], CultureInfo.InvariantCulture), QuestLog.StringToState(fields[3]));
            }
        }

        static void Line(StringBuilder data, params string[] fields)
        {
            data.Append(string.Join("\t", fields.Select(Escape))).Append('\n');
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    text.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else text.Append(s[i]);
            }
            return text.ToString();
        }
    }

    public class DialogueSystemTrigger : MonoBehaviour { }

    public class ConversationTrigger : MonoBehaviour { }

    public class DialogueEntry
    {
        public string Title { get; set; }
    }

    public class Response
    {
        public DialogueEntry destinationEntry;
    }
}

// Pixel Crushers Quest Machine: the scripts import it and use nothing from it.
namespace PixelCrushers.QuestMachine
{
    internal static class Imported { }
}
