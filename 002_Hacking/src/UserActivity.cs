/*
 * Mirrors the API response deserialized with Newtonsoft.Json. A teacher response has teacher and
 * report set, a student response has student, and both carry an activityResult with the saved log.
 * The class also parses that log: ValidateLogUnity checks its outline, and the Get methods read
 * values by counting colons.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

//Serializable permite ser visible de fuera del script, en prefabs
[System.Serializable]
public class UserActivity
{
    public Student student;
    public ActivityResult activityResult;
    public Teacher teacher;
    public List<Report> report;
    /// <summary>
    /// Used as a path segment on every request; a successful GET replaces it with the response's
    /// own value.
    /// </summary>
    public string access_token;
    public int buildingCount;

    [System.Serializable]
    public class Student
    {
        public int studentId;
        public string name;
        public string surnames;
        public string stage;
        public string course;
        public string classroom;
        public ActivityResult activityResult;
    }

    [System.Serializable]
    public class ActivityResult
    {
        public long id;
        public int userId;
        public int activityId;
        public int state;
        public string startDate;
        public string endDate;
        public bool selfCorrecting;
        public bool hasAttachments;
        public string logUnity;
    }

    [System.Serializable]
    public class Teacher
    {
        public int teacherId;
        public string role;
        public string name;
        public string surnames;
        public string stage;
        public string course;
        public string classroom;
    }

    [System.Serializable]
    public class Report
    {
        public int classroomId;
        public string classroom;
        public string stage;
        public string course;
        public List<Student> students;
    }


    /// <summary>
    /// Teacher output wins when both teacher and student are set.
    /// </summary>
    public override string ToString()
    {
        string tab = "    ";
        string b = "{\n";
        if (IsTeacherResponse())
        {
            b += tab + "activityResult: " + activityResult + ",\n";
            b += tab + "teacher: " + teacher + ",\n";
            b += tab + "report: {\n";
            for (int i = 0; i < report.Count; i++)
            {
                b += tab + tab + "" + i + ": " + report[i] + ",\n";
            }
            b += tab + "},\n";
        }
        else if (IsStudentResponse())
        {
            b += tab + "student: " + student + ",\n";
            b += tab + "activityResult: " + activityResult + ",\n";
        }
        b += "}";
        return b;
    }

    public bool IsTeacherResponse()
    {
        return teacher != null;
    }

    public bool IsStudentResponse()
    {
        return student != null;
    }

    public bool ValidateLogUnity(string logUnity)
    {
        // Each check is a plain substring test, so a key that appears anywhere, even inside a
        // longer word or a value, counts.
        if (logUnity.StartsWith("{") && logUnity.EndsWith("}"))
        {
            if (logUnity.Contains("id") && logUnity.Contains("bp") && logUnity.Contains("bn") &&
                logUnity.Contains("cl") && logUnity.Contains("po") && logUnity.Contains("matrix") &&
                logUnity.Contains("fs") && logUnity.Contains("fgs") &&
                logUnity.Contains("cs") && logUnity.Contains("cgs") &&
                logUnity.Contains("hs") && logUnity.Contains("hgs") && logUnity.Contains("active"))
            {
                return true;
            }
        }
        return false;
    }

    public string GetLevelCity(string logUnity)
    {
        // Splits on every colon and takes piece 8, the text after the eighth colon, up to its
        // first comma; for example, a piece 8 of 4,next gives "4". Too few pieces, or a piece of
        // one character, gives "0". CityController passes the result to int.Parse.
        if (logUnity != "" && logUnity.Length > 8)
        {
            string[] logs = logUnity.Split(':');
            if (logs.Length > 8 && logs[8].Length > 1)
            {
                return logs[8].Split(',')[0];
            }
        }
        return "0";
    }

    public string GetFutbolStars(string logUnity)
    {
        // Same scheme on piece 14; the four getters read pieces 8, 14, 20 and 26, six apart.
        if (logUnity != "" && logUnity.Length > 14)
        {
            string[] logs = logUnity.Split(':');
            if (logs.Length > 14 && logs[14].Length > 1)
            {
                return logs[14].Split(',')[0];
            }
        }
        return "0";
    }

    public string GetCocinaStars(string logUnity)
    {
        // Same scheme on piece 20.
        if (logUnity != "" && logUnity.Length > 20)
        {
            string[] logs = logUnity.Split(':');
            if (logs.Length > 20 && logs[20].Length > 1)
            {
                return logs[20].Split(',')[0];
            }
        }
        return "0";
    }

    public string GetHackingStars(string logUnity)
    {
        // Same scheme on piece 26.
        if (logUnity != "" && logUnity.Length > 26)
        {
            string[] logs = logUnity.Split(':');
            if (logs.Length > 26 && logs[26].Length > 1)
            {
                return logs[26].Split(',')[0];
            }
        }
        return "0";
    }
}
