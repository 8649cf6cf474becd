/*
 * Binds a class entry's button so that a click opens the teacher's class panel and fills it with
 * that class's report.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ClassItemSelector : MonoBehaviour
{
    public TeacherControls teacherControls;

    public TextMeshProUGUI classNameTMP;

    public TextMeshProUGUI classNumStudentsTMP;

    public UnityEngine.UI.Button selectClassInfoBtn;
    
    public void ConfigItemInfo(TeacherControls _tControl, UserActivity.Report _report)
    {
        teacherControls = _tControl;

        // Each call adds another listener and keeps the earlier ones.
        selectClassInfoBtn.onClick.AddListener(() => {
            //abrir panel clases

            if (teacherControls.classInfoPanel.activeSelf == false)
            {
                teacherControls.classInfoPanel.SetActive(true);
            }
            else//si esta abierto reabrimos
            {
                // Turning an open panel off and on makes it go through Unity's disable and enable
                // again before it is refilled.
                teacherControls.classInfoPanel.SetActive(false);
                teacherControls.classInfoPanel.SetActive(true);
            }

            teacherControls.classInfoPanel.GetComponent<ClassDetails>().GetClassInfo(teacherControls, _report);

        });
    }
}
