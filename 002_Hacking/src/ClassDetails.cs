using UnityEngine;

public class ClassDetails : MonoBehaviour
{
    public TeacherControls teacherControls;

    public void GetClassInfo(TeacherControls _teacherControls, UserActivity.Report _report)
    {
        teacherControls = _teacherControls;

        teacherControls.LoadClassInfo(_report);
    }
}
