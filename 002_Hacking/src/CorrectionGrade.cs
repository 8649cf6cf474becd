/*
 * A single grade value with a readable ToString.
 */
using System;

[System.Serializable]
public class CorrectionGrade
{
    public float correctionGrade;

    public override string ToString()
    {
        return "{ correctionGrade: " + correctionGrade + " }";
    }
}
