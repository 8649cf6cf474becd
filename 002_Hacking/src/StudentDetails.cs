/*
 * Fills the teacher's student detail panel. One overload shows a student's name, class, stars and
 * city level parsed from the saved log; the other resets every field to a dash.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class StudentDetails : MonoBehaviour
{
    public TeacherControls teacherControls;

    public TextMeshProUGUI nameTMP;

    public TextMeshProUGUI classTMP;

    public TextMeshProUGUI futbolStarsTMP;

    public TextMeshProUGUI cocinaStarsTMP;

    public TextMeshProUGUI hackingStarsTMP;

    public TextMeshProUGUI levelCityTMP;


    public void GetStudentInfo(TeacherControls _teacherControls, UserActivity.Student _student)
    {
        teacherControls = _teacherControls;

        // Only the first word of name is kept, followed by the full surnames.
        nameTMP.text = _student.name.Split(" ").First() + " " + _student.surnames;

        classTMP.text = _student.classroom;

        // Sin progreso guardado no hay cifras que mostrar
        if (string.IsNullOrEmpty(_student.activityResult.logUnity))
        {
            futbolStarsTMP.text = " - ";
            cocinaStarsTMP.text = " - ";
            hackingStarsTMP.text = " - ";
            levelCityTMP.text = " - ";
            return;
        }

        // The parsers use no fields of dataApi, so they read only the student's own log passed in.
        futbolStarsTMP.text = ApiController.dataApi.GetFutbolStars(_student.activityResult.logUnity);

        cocinaStarsTMP.text = ApiController.dataApi.GetCocinaStars(_student.activityResult.logUnity);

        hackingStarsTMP.text = ApiController.dataApi.GetHackingStars(_student.activityResult.logUnity);

        levelCityTMP.text = ApiController.dataApi.GetLevelCity(_student.activityResult.logUnity);
    }

    /// <summary>
    /// Used when no student is selected, so the panel shows placeholders instead of stale values.
    /// </summary>
    public void GetStudentInfo(TeacherControls _teacherControls)
    {
        teacherControls = _teacherControls;

        nameTMP.text = " - ";

        classTMP.text = " - ";

        futbolStarsTMP.text = " - ";

        cocinaStarsTMP.text = " - ";

        hackingStarsTMP.text = " - ";

        levelCityTMP.text = " - ";
    }
}
