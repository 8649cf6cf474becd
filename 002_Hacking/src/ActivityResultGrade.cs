/*
 * Grade payload that InsertNota fills with state, correctionGrade and logUnity and sends as JSON.
 */
using System;

[System.Serializable]
public class ActivityResultGrade
{
    public float correctionGrade;
    public int state;
    public string logUnity;

    public override string ToString()
    {
        return "{ correctionGrade: " + correctionGrade + ", state: " + state + ", logUnity: " + logUnity + " }";
    }
}
