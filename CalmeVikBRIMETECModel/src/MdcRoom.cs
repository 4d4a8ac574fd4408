/*
 * MdcRoom keeps code fields, stock limits, sale flags and a WorkMoney value, and MdcRoomView adds
 * the Type, Unit, ProductionFactory and DrugForm names.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcRoom
    {
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        /// <summary>
        /// MinStorage and MaxStorage are independent ints, with no check that the minimum stays
        /// below the maximum.
        /// </summary>
        public int MinStorage;
        public int MaxStorage;
        public bool IsFraction;
        public bool IsDiscount;
        public bool IsUnSell;
        /// <summary>
        /// FractionBase is float while Discount is int, so a discount is always a whole number but
        /// a fractional base is allowed.
        /// </summary>
        public float FractionBase;
        public int Discount;
        public string DrugFormCode;
        //[工作量统计]
        public float WorkMoney;  //工作量基数
 
    }

    public class MdcRoomView : MdcRoom
    {
        public string Type;
        public string Unit;
        public string ProductionFactory;
        public string DrugForm;
    }
}
