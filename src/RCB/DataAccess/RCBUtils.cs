/*
 * Static string helpers that share no state. FormatValue applies the chosen cleanup steps in a
 * fixed order: trim leading whitespace, then uppercase, then drop non-digits. In tests a value
 * against a list with Equals. IncrementString and DecrementString add or subtract one across the
 * digits of a string, carrying or borrowing from the right.
 */
using System;
using System.Collections.Generic;

namespace RCB.DataAccess
{
    internal class RCBUtils
    {
        public static string FormatValue(FormatOptions options, string dataValue)
        {
            // A null input is treated as empty, so every option works on a string and null returns
            // "".
            if (dataValue == null)
            {
                dataValue = "";
            }

            string returnValue = dataValue;

            if ((options & FormatOptions.LeftJustify) == FormatOptions.LeftJustify)
            {
                returnValue = returnValue.TrimStart();
            }

            if ((options & FormatOptions.Uppercase) == FormatOptions.Uppercase)
            {
                returnValue = returnValue.ToUpper();
            }

            if ((options & FormatOptions.NumericOnly) == FormatOptions.NumericOnly)
            {
                int lCount;

                lCount = returnValue.Length;

                // The scan runs right to left, so each Remove only shifts characters that have
                // already been checked. For example, "a1-2" with NumericOnly gives "12".
                while ((lCount = lCount - 1) >= 0)
                {
                    if (returnValue[lCount] < '0' || returnValue[lCount] > '9')
                    {
                        returnValue = returnValue.Remove(lCount, 1);
                    }
                }
            }

            return returnValue;
        }

        public static bool In(object searchValue, params object[] values)
        {
            foreach (object testValue in values)
            {
                // Equals is called on searchValue, so a null searchValue throws a
                // NullReferenceException even when values holds a null.
                if (searchValue.Equals(testValue))
                {
                    return true;
                }
            }

            return false;
        }

        public static string IncrementString(string stringNumber)
        {
            int lCount;

            lCount = stringNumber.Length;
            char[] stringChars = stringNumber.ToCharArray();
            int i = 1;
        
            // The flag i stops the loop once a digit takes the increment, and a 9 becomes 0 and
            // carries left. Non-digits have no case, so they are skipped and the carry passes over
            // them: "1X9" gives "2X0". All nines wrap with no added digit, so "99" gives "00".
            while ((lCount = lCount - 1) >= 0 && i > 0)
            {
                switch (stringChars[lCount])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                        stringChars[lCount]++;
                        i--;
                        break;
                    case '9':
                        stringChars[lCount] = '0';
                        break;
                }
            }

            return new string (stringChars);

        }

        public static string DecrementString(string stringNumber)
        {
            int lCount;

            lCount = stringNumber.Length;
            char[] stringChars = stringNumber.ToCharArray();
            int i = 1;

            // This mirrors the increment, with a 0 becoming 9 and borrowing left. For example,
            // "A10" gives "A09", and all zeros wrap, so "00" gives "99".
            while ((lCount = lCount - 1) >= 0 && i > 0)
            {
                switch (stringChars[lCount])
                {
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        stringChars[lCount]--;
                        i--;
                        break;
                    case '0':
                        stringChars[lCount] = '9';
                        break;
                }
            }

            return new string (stringChars);

        }
    }
}
