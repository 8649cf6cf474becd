/*
 * Binds a student entry's button: a click writes the full name into the entry, then opens or
 * reopens the student panel and fills it with that student.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StudentItemSelector : MonoBehaviour
{
    public TeacherControls teacherControls;

    public TextMeshProUGUI studentNameTMP;

    public TextMeshProUGUI studentStarsTMP;

    public UnityEngine.UI.Button selectStudentInfoBtn;

    public void ConfigItemInfo(TeacherControls _tControl, UserActivity.Student _student)
    {
        teacherControls = _tControl;

        //estudiante seleccionado
        selectStudentInfoBtn.onClick.AddListener(() => {
            // The name is set when the button is clicked, not at configuration, so the entry text
            // stays as it was until the first click.
            studentNameTMP.text = (_student.name + " " + _student.surnames);

            //abrir panel estudiante
            if (teacherControls.studentInfoPanel.activeSelf == false)
            {
                teacherControls.studentInfoPanel.SetActive(true);
            }
            else//si esta abierto reabrimos
            {
                // Turning an open panel off and on makes it go through Unity's disable and enable
                // before it is refilled.
                teacherControls.studentInfoPanel.SetActive(false);
                teacherControls.studentInfoPanel.SetActive(true);
            }

            teacherControls.studentInfoPanel.GetComponent<StudentDetails>().GetStudentInfo(teacherControls, _student);

        });
    }
}
