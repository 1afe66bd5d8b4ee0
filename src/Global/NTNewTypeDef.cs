/*
 * Wraps one float in a reference type that rounds to thousandths at its edges. Converting in from
 * float or double, converting out to float, ToString, GetHashCode, Pow, and Equals or CompareTo
 * against float or double arguments all round through NTNewTypeDef.RATE (1000). The constructors
 * and the arithmetic, ++ and -- operators keep the raw result. Values mix with float through the
 * mixed operators and the implicit conversions, so assigning 1.23456f stores about 1.235. Every
 * operator returns a new instance, and val is written only in the constructors.
 */
using UnityEngine;
using System;

/// <summary>
/// FLOAT型
/// </summary>
[Serializable]
public class FLOAT : System.IComparable
{
    /// <summary>
    /// The only state; private and set only by the constructors, so each instance holds one fixed
    /// value.
    /// </summary>
    private float val;

    public FLOAT()
    {
        val = 0;
    }
    public FLOAT(float dat)
    {
        // Stores dat unrounded; only the implicit conversions round on the way in.
        val = dat;
    }
    public FLOAT(FLOAT dat)
    {
        // Copies another instance's raw value; a null dat throws NullReferenceException.
        val = dat.val;
    }

    /* 演算オーパレータ */
    public static FLOAT operator +(FLOAT a, FLOAT b)
    {
        // FLOAT–FLOAT arithmetic builds its result with the constructor, so it is not rounded:
        // 1.0004 + 1.0004 keeps about 2.0008 until it is converted to float or printed, which
        // gives 2.001. A null operand throws NullReferenceException.
        return new FLOAT(a.val + b.val);
    }
    public static FLOAT operator -(FLOAT a, FLOAT b)
    {
        return new FLOAT(a.val - b.val);
    }
    public static FLOAT operator *(FLOAT a, FLOAT b)
    {
        return new FLOAT(a.val * b.val);
    }
    public static FLOAT operator /(FLOAT a, FLOAT b)
    {
        // Float division, so dividing by zero gives infinity or NaN instead of throwing.
        return new FLOAT(a.val / b.val);
    }
    public static bool operator ==(FLOAT a, FLOAT b)
    {
        bool ret;
        // Two nulls are equal and one null is unequal, checked before any val access, so null
        // operands never throw here; non-null values are compared raw, without rounding.
        if (a is null || b is null)
            ret = (a is null && b is null);
        else if (ReferenceEquals(a, b))
            ret = true;
        else
            ret = (a.val == b.val);
        return ret;
    }
    public static bool operator !=(FLOAT a, FLOAT b)
    {
        return !(a == b);
    }
    public static bool operator >(FLOAT a, FLOAT b)
    {
        // The ordering operators read val directly, so a null operand throws
        // NullReferenceException, and a NaN value makes all of them false.
        return (a.val > b.val);
    }
    public static bool operator <(FLOAT a, FLOAT b)
    {
        return (a.val < b.val);
    }
    public static bool operator >=(FLOAT a, FLOAT b)
    {
        return (a.val >= b.val);
    }
    public static bool operator <=(FLOAT a, FLOAT b)
    {
        return (a.val <= b.val);
    }
    //
    public static FLOAT operator +(FLOAT a, float b)
    {
        return new FLOAT(a.val + b);
    }
    public static FLOAT operator -(FLOAT a, float b)
    {
        return new FLOAT(a.val - b);
    }
    public static FLOAT operator *(FLOAT a, float b)
    {
        return new FLOAT(a.val * b);
    }
    public static FLOAT operator /(FLOAT a, float b)
    {
        return new FLOAT(a.val / b);
    }
    public static bool operator ==(FLOAT a, float b)
    {
        bool ret;
        // A null FLOAT never equals a float; otherwise val is compared raw with b, with no
        // rounding on either side.
        if (a is null)
            ret = false;
        else if (ReferenceEquals(a, b))
            ret = true;
        else
            ret = (a.val == b);
        return ret;
    }
    public static bool operator !=(FLOAT a, float b)
    {
        // Reads a.val directly, so a null left operand throws NullReferenceException.
        return (a.val != b) ? true : false;
    }
    public static bool operator >(FLOAT a, float b)
    {
        return (a.val > b);
    }
    public static bool operator <(FLOAT a, float b)
    {
        return (a.val < b);
    }
    public static bool operator >=(FLOAT a, float b)
    {
        return (a.val >= b);
    }
    public static bool operator <=(FLOAT a, float b)
    {
        return (a.val <= b);
    }

    public override bool Equals(object obj)
    {
        bool flag = false;
        bool isError = false;

        // A null argument, and any type not listed below (byte or decimal, for instance), ends in
        // ArgumentException instead of a false result.
        if (obj == null)
        {
            isError = true;
        }
        else
        {
            // The switch keys on the runtime type name; an instance matches "FLOAT" because the
            // class sits in the global namespace, while a subclass would reach default.
            switch (obj.GetType().ToString())
            {
                case "System.Int16":
                    short shortVal = (short)obj;
                    flag = (val == shortVal);
                    break;

                case "System.Int32":
                    int intVal = (int)obj;
                    flag = (val == intVal);
                    break;

                case "System.Int64":
                    long longVal = (long)obj;
                    flag = (val == longVal);
                    break;

                case "System.Single":
                    // Only float and double arguments are rounded to thousandths before the exact
                    // comparison, while val is used as stored: Equals(2.0004f) on a value
                    // converted from 2.0f compares 2.0 with 2.0 and is true.
                    float floatVal = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
                    flag = (val == floatVal);
                    break;

                case "System.Double":
                    // The double is narrowed to float before rounding, so any precision beyond
                    // float is lost first.
                    float doubleVal = Mathf.Round((float)(Double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
                    flag = (val == doubleVal);
                    break;

                case "FLOAT":
                    FLOAT floatObj = (FLOAT)obj;

                    flag = (val == floatObj.val);
                    break;

                default:
                    isError = true;
                    break;
            }
        }

        if (isError)
        {
            throw (new System.ArgumentException("別の型とは比較できません。", "obj"));
        }

        return flag;
    }

    public override int GetHashCode()
    {
        // The hash is the value scaled by RATE and rounded, so 1.2344 hashes to 1234.
        return ((int)Mathf.Round((val * NTNewTypeDef.RATE)));
    }

    public int CompareTo(object obj)
    {
        int ret = 0;
        bool isError = false;

        // Follows Equals: the same accepted types, the same rounding of float and double
        // arguments, and ArgumentException for null or any other type.
        if (obj == null)
        {
            isError = true;
        }
        else
        {
            switch (obj.GetType().ToString())
            {
                case "System.Int16":
                    short shortVal = (short)obj;
                    ret = val.CompareTo((float)shortVal);
                    break;

                case "System.Int32":
                    int intVal = (int)obj;
                    ret = val.CompareTo((float)intVal);
                    break;

                case "System.Int64":
                    long longVal = (long)obj;
                    // The long converts implicitly to float for the comparison, so large longs are
                    // compared at float precision.
                    ret = val.CompareTo(longVal);
                    break;

                case "System.Single":
                    float floatVal = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
                    ret = val.CompareTo(floatVal);
                    break;

                case "System.Double":
                    float doubleVal = (Mathf.Round((float)(Double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
                    ret = val.CompareTo(doubleVal);
                    break;

                case "FLOAT":
                    FLOAT floatObj = (FLOAT)obj;
                    ret = val.CompareTo(floatObj.val);
                    break;

                default:
                    isError = true;
                    break;
            }
        }

        if (isError)
        {
            throw (new System.ArgumentException("別の型とは比較できません。", "obj"));
        }

        return ret;
    }

    /* ++,-- */
    public static FLOAT operator ++(FLOAT dat)
    {
        // Returns a new instance one larger; because FLOAT is a class, x++ rebinds x to it and
        // other references to the old object keep the old value.
        float tmp = dat.val + 1;
        return new FLOAT(tmp);
    }
    public static FLOAT operator --(FLOAT dat)
    {
        float tmp = dat.val - 1;
        return new FLOAT(tmp);
    }

    /* その他 */
    public override string ToString()
    {
        // Prints the value rounded to thousandths, so 3.14159 shows as 3.142.
        return ((Mathf.Round((val * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE).ToString());
    }

    /// <summary>
    /// 演算子オーバーロードの暗黙的な変換
    /// </summary>
    /// <param name="dat"></param>
    /// <returns></returns>
    public static implicit operator FLOAT(float dat)
    {
        return new FLOAT(Mathf.Round((dat * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE);
    }
    public static implicit operator FLOAT(System.Double dat)
    {
        // The double path scales and rounds in double precision with Math.Round before narrowing,
        // whereas the float path rounds after scaling as float.
        return new FLOAT((float)(Math.Round(dat * NTNewTypeDef.RATE) / NTNewTypeDef.RATE));
    }
    public static explicit operator float(FLOAT dat)
    {
        // Conversion out is explicit and rounds again, so a raw result from arithmetic leaves as
        // thousandths; a null dat throws NullReferenceException.
        float val_F = Mathf.Round((dat.val * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE;
        return val_F;
    }
    /* 算数 */
    public float Sqrt
    {
        // Sqrt, Sign and Log return raw float results without rounding; the square root of a
        // negative value is NaN.
        get { return (Mathf.Sqrt(val)); }
    }
    public float Pow(FLOAT dat)
    {
        // Pow rounds its result to thousandths: a value of 2 raised to 0.5 gives 1.414.
        float surfix = (Mathf.Round((Mathf.Pow(val, dat.val)) * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE;
        return surfix;
    }
    public float Pow(float dat)
    {
        float surfix = (Mathf.Round((Mathf.Pow(val, dat)) * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE;
        return surfix;
    }

    public float Sign
    {
        // Unity's Mathf.Sign returns 1 for zero as well as for positive values, so the result is
        // only ever 1 or -1.
        get { return (Mathf.Sign(val)); }
    }
    public float Log
    {
        // Zero gives negative infinity and a negative value gives NaN.
        get { return (Mathf.Log(val)); }
    } // 自然対数
}

/***
 * 初期設定
 ***/
public class NTNewTypeDef
{
    /// <summary> 規定少数点以下桁数と比例した値をします
    /// 
    /// 定義時に、小数点は削除されます
    /// </summary>
    public static readonly int RATE = 1000;
}
