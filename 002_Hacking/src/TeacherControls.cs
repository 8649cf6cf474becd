/*
 * Teacher view of student progress, built from ApiController.dataApi. Showing it writes the
 * teacher's name and adds one item per classroom report. Each item gets a reference back to this
 * object and to its report or student. LoadClassInfo clears the student list and fills it with one
 * item per student in a report, showing their total stars read from the saved log. The three
 * scroll panels for classrooms, students and student details each have a close method that only
 * hides them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static UserActivity;

public class TeacherControls : MonoBehaviour
{
    [Header("Prefabs")] public ClassItemSelector classItemSelectorPrefab;
    public StudentItemSelector studentItemSelectorPrefab;

    [Header("Progress Windows")] public GameObject progressWindows;

    [Header("Layout Classrooms")] public ScrollRect scrollClassrooms;
    public VerticalLayoutGroup classroomsVerticalLayoutGroup;
    public TextMeshProUGUI teacherNameTMP;
    public TextMeshProUGUI scrollClassroomsTitleTMP;
    public Button closeScrollClassroomsBtn;

    [Header("Layout Students")] public ScrollRect scrollStudents;
    public VerticalLayoutGroup studentVerticalLayoutGroup;
    public TextMeshProUGUI scrollStudentsTitleTMP;
    public Button closeScrollStudentsBtn;

    [Header("Layout Student Details")] public ScrollRect scrollStudentDetails;
    public StudentDetails studentDetails;
    public Button closeScrollStudentDetailsBtn;
    /// <summary>
    /// Read-only aliases for the students and details scroll objects, not separate panels.
    /// </summary>
    public GameObject classInfoPanel => scrollStudents.gameObject;
    public GameObject studentInfoPanel => scrollStudentDetails.gameObject;
    
    public void CloseScrollClassrooms()
    {
        scrollClassrooms.gameObject.SetActive(false);
    }

    public void CloseScrollStudents()
    {
        scrollStudents.gameObject.SetActive(false);
    }

    public void CloseScrollStudentDetails()
    {
        scrollStudentDetails.gameObject.SetActive(false);
    }

    public void ShowTeacherStudentData(bool _show)
    {
        progressWindows.SetActive(_show);

        // Data loads only when the panel is shown. Hiding it keeps the items already built.
        if (_show)
        {
            LoadTeacherClassroomsData();
        }
    }

    public void LoadTeacherClassroomsData()
    {
        // Needs dataApi.teacher to be set. A null teacher throws here.
        teacherNameTMP.text = ApiController.dataApi.teacher.name + " " + ApiController.dataApi.teacher.surnames;
        scrollClassrooms.gameObject.SetActive(true);

        // Un elemento por clase
        foreach (Report report in ApiController.dataApi.report)
        {
            // Existing children are not removed here, unlike in LoadClassInfo, so each call
            // appends another set of classroom items.
            ClassItemSelector item = Instantiate(classItemSelectorPrefab, classroomsVerticalLayoutGroup.transform);
            item.classNameTMP.text = report.classroom;
            item.classNumStudentsTMP.text = report.students.Count.ToString();
            // Passes this controller and the report so the item can refer back to them.
            item.ConfigItemInfo(this, report);
        }
    }

    public void LoadStudentData()
    {
    }

    public void LoadClassInfo(Report _report)
    {
        scrollStudentsTitleTMP.text = _report.classroom;

        // Se vacía la lista de la clase anterior
        foreach (Transform item in studentVerticalLayoutGroup.transform)
        {
            // Destroy is deferred until the end of the frame. The old items are still children
            // while the new ones are added, but they are gone before rendering.
            Destroy(item.gameObject);
        }

        // Un elemento por alumno
        foreach (Student student in _report.students)
        {
            StudentItemSelector item = Instantiate(studentItemSelectorPrefab, studentVerticalLayoutGroup.transform);
            item.studentNameTMP.text = student.name + " " + student.surnames;
            // A null or empty log shows " - ". Otherwise the football, cooking and hacking star
            // strings read from the log are parsed and added, so 3, 5 and 2 show as 10. int.Parse
            // throws if any of them is not a whole number.
            item.studentStarsTMP.text = string.IsNullOrEmpty(student.activityResult.logUnity) ? " - " :
                (int.Parse(ApiController.dataApi.GetFutbolStars(student.activityResult.logUnity)) + int.Parse(ApiController.dataApi.GetCocinaStars(student.activityResult.logUnity))
                + int.Parse(ApiController.dataApi.GetHackingStars(student.activityResult.logUnity))).ToString();
            // Links the item to this controller and its student.
            item.ConfigItemInfo(this, student);
        }
    }

    public void LoadStudentInfo(Student _student)
    {
    }

    public string GetClassNameByStudent(Student _student)
    {
        return "";
    }
}
