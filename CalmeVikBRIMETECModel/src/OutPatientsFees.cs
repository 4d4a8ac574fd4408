/*
 * OutPatientsFees stores an item's code, name, price, unit and codes, and OutPatientsFeeView adds
 * the SubjectStudio and Type names. Note that the subclass name differs from the base name by one
 * letter.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class OutPatientsFees
    {
        public string Code;
        public string Name;
        public string ChsCode;
        public float Price;
        public string Unit;
        public string SubjectStudioCode;
        public string TypeCode;
        public bool IsMemberDiscount;
    }


    public class OutPatientsFeeView : OutPatientsFees
    {
        public string SubjectStudio;
        public string Type;
    }
}
