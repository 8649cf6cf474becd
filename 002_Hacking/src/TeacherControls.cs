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
    public GameObject classInfoPanel => scrollStudents.gameObject;
    public GameObject studentInfoPanel => scrollStudentDetails.gameObject;
    
    public void CloseScrollClassrooms()
    {
    }

    public void CloseScrollStudents()
    {
    }

    public void CloseScrollStudentDetails()
    {
    }

    public void ShowTeacherStudentData(bool _show)
    {
    }

    public void LoadTeacherClassroomsData()
    {
        
    }

    public void LoadStudentData()
    {
    }

    public void LoadClassInfo(Report _report)
    {
    }

    public void LoadStudentInfo(Student _student)
    {
    }

    public string GetClassNameByStudent(Student _student)
    {
        return "";
    }
}
