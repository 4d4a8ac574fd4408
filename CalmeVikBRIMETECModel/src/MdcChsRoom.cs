/*
 * MdcChsRoom holds codes plus stock limits and sale settings, and MdcChsRoomView adds the Type,
 * Unit, ProductionArea and ProductionFactory names.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsRoom
    {
        public string ID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        /// <summary>
        /// MinStorage and MaxStorage are separate ints, and nothing here checks that the minimum
        /// does not exceed the maximum.
        /// </summary>
        public int MinStorage;
        public int MaxStorage;
        /// <summary>
        /// IsFraction, IsDiscount and IsUnSell are independent flags. FractionBase and Discount
        /// hold the related amounts, with no link enforced in this class.
        /// </summary>
        public bool IsFraction;
        public bool IsDiscount;
        public bool IsUnSell;
        public float FractionBase;
        public int Discount;
        public string ProductionFactoryCode;
    }

    public class MdcChsRoomView : MdcChsRoom
    {
        public string Type;
        public string Unit;
        public string ProductionArea;
        public string ProductionFactory;
    }
}
